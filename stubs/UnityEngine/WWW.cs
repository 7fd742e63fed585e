// Plain stand-in for the Unity engine (UnityEngine): WWW. file:// URLs read the file at once; there is no network, so other URLs end with an error.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private const string FileScheme = "file://";
        private readonly byte[] _bytes;

        public WWW(string url)
        {
            this.url = url;
            if (!url.StartsWith(FileScheme, StringComparison.OrdinalIgnoreCase))
            {
                error = "No network here: cannot fetch " + url;
                return;
            }
            string path = Uri.UnescapeDataString(url.Substring(FileScheme.Length));
            try
            {
                _bytes = File.ReadAllBytes(path);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                error = "Couldn't open file " + path + ": " + e.Message;
            }
        }

        public string url { get; }
        public override bool keepWaiting => false;

        // Null when the fetch worked.
        public string error { get; }

        public byte[] bytes => _bytes ?? Array.Empty<byte>();

        // A new texture from the bytes each time (as in Unity); the size comes from the image header.
        public Texture2D texture
        {
            get
            {
                var texture = new Texture2D(2, 2) { name = FileName };
                texture.LoadImage(bytes);
                return texture;
            }
        }

        public AudioClip GetAudioClip() => GetAudioClip(true);

        // A clip measured from WAV bytes; anything else gives an empty clip (length 0), as a failed load does in Unity.
        public AudioClip GetAudioClip(bool threeD) =>
            AudioClip.FromWav(FileName, bytes) ?? AudioClip.Create(FileName, 0, 1, 44100, false);

        private string FileName => Path.GetFileNameWithoutExtension(url);

        public void Dispose()
        {
        }
    }
}
