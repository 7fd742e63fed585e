/*
 * Six named values, none through huge, with default ordinals 0 to 5.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum enumBlockExplosion
    {
        none,
        tiny,
        small,
        medium,
        large,
        huge
    }
}
