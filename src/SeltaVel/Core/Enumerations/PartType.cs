/*
 * Four named values, regularBlock through plate, with default ordinals 0 to 3.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum PartType
    {
        regularBlock,
        rotatingBlock,
        movableBlock,
        plate
    }
}
