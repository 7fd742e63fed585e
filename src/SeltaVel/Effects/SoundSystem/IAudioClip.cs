namespace SeltaVel.Effects.SoundSystem
{
    /// <summary>
    /// A sound clip the sound system can play (AudioClipDefinition is one).
    /// </summary>
    public interface IAudioClip
    {
    }
}
