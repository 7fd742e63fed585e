using UnityEngine;

namespace SeltaVel.Core.UiSounds
{
    /// <summary>
    /// Plays the short interface sounds through one AudioSource: a beep when something worked, a longer
    /// sound when it failed.
    /// </summary>
    public class GUISoundManager
    {
        private const int Frequency = 44100;

        private static GUISoundManager _instance;

        private readonly AudioSource _source;

        /// <summary>
        /// 4410 samples at 44100 Hz make a 0.1 s tone at 880 Hz.
        /// </summary>
        private readonly AudioClip _beep = Tone("Beep", Frequency / 10, 880f);

        /// <summary>
        /// 13230 samples make a 0.3 s tone at 220 Hz.
        /// </summary>
        private readonly AudioClip _failure = Tone("Failure", Frequency * 3 / 10, 220f);

        private GUISoundManager()
        {
            _source = new GameObject("GUISoundManager").AddComponent<AudioSource>();
            // The source survives scene loads, since the singleton keeps it.
            Object.DontDestroyOnLoad(_source.gameObject);
        }

        // A sine tone of that many samples and pitch (Hz), at half volume.
        private static AudioClip Tone(string name, int samples, float pitch)
        {
            // Mono and not streamed: all samples are set at once below.
            AudioClip clip = AudioClip.Create(name, samples, 1, Frequency, false);
            float[] data = new float[samples];
            for (int i = 0; i < samples; i++)
            {
                // Sample i is 0.5·sin(2π·pitch·i/44100); for example, at 880 Hz one period is
                // about 50 samples.
                data[i] = 0.5f * System.MathF.Sin(2f * System.MathF.PI * pitch * i / Frequency);
            }
            clip.SetData(data, 0);
            return clip;
        }

        public static GUISoundManager GetSingleton()
        {
            // The first call creates a GameObject, so it must be made on the main thread.
            return _instance ?? (_instance = new GUISoundManager());
        }

        public void PlayBeep()
        {
            Play(_beep);
        }

        public void PlayFailure()
        {
            Play(_failure);
        }

        private void Play(AudioClip clip)
        {
            // There is only one source, so a new sound cuts off the one playing.
            _source.clip = clip;
            _source.Play();
        }
    }
}
