/*
 * Six named directions, Forwards through Down, with default ordinals 0 to 5.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum enumDirections
    {
        Forwards,
        Aftwards,
        Port,
        Starboard,
        Up,
        Down
    }
}
