/*
 * Orders sound priority as ints from 0 to 10, with gaps between levels.
 */
namespace SeltaVel.Effects.SoundSystem
{
    public enum SoundPriority
    {
        Lowest     = 0,
        NiceToHave = 2,
        ShouldHear = 5,
        MustHear   = 10
    }
}
