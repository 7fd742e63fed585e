/*
 * Four named values, Raw through Fuel, with default ordinals 0 to 3.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum ResourceType
    {
        Raw,
        Processed,
        Ammunition,
        Fuel
    }
}
