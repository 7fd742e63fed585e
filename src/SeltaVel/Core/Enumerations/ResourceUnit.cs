/*
 * Six named unit values, unit through metreSquared, with ordinals 0 to 5.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum ResourceUnit
    {
        unit,
        Kg,
        metre,
        litre,
        cubicMetre,
        metreSquared
    }
}
