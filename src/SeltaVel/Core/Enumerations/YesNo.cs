/*
 * Three named values, yes, no and dependsOnBlockPlacementRules, with ordinals 0 to 2.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum YesNo
    {
        yes,
        no,
        dependsOnBlockPlacementRules
    }
}
