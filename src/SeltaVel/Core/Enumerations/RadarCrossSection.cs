/*
 * Twelve named values with default ordinals 0 to 11, from NoRadarReturn through Terrible.
 */
namespace SeltaVel.Core.Enumerations
{
    public enum RadarCrossSection
    {
        NoRadarReturn,
        RadarProofMaterial,
        ReducedRadarMaterial,
        StandardRadarMaterial,
        HighRadarMaterial,
        SuperhighRadarMaterial,
        FlatishObject,
        SlightlyIrregular,
        Irregular,
        SlightlyCurved,
        Curved,
        Terrible
    }
}
