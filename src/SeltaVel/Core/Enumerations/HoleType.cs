/*
 * Two named values, metal and wood, with default ordinals 0 and 1.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum HoleType
    {
        metal,
        wood
    }
}
