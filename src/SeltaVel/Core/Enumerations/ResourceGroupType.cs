/*
 * Three named values, Misc, Ammo and Fuel, with ordinals 0 to 2.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum ResourceGroupType
    {
        Misc,
        Ammo,
        Fuel
    }
}
