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

        private readonly AudioClip _beep = AudioClip.Create("Beep", Frequency / 10, 1, Frequency, false);

        private readonly AudioClip _failure = AudioClip.Create("Failure", Frequency * 3 / 10, 1, Frequency, false);

        private GUISoundManager()
        {
            _source = new GameObject("GUISoundManager").AddComponent<AudioSource>();
        }

        public static GUISoundManager GetSingleton()
        {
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
            _source.clip = clip;
            _source.Play();
        }
    }
}
