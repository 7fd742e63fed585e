// Plain stand-in for the Unity engine (UnityEngine): AudioClip and AudioSource. Sound data is measured, never played.
using System;
using System.Buffers.Binary;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioClip(string name, int samples, int frequency)
        {
            this.name = name;
            this.samples = samples;
            this.frequency = frequency;
        }

        // Samples per channel.
        public int samples { get; }
        public int frequency { get; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        /// <summary>
        /// Channels and stream are ignored, so the buffer holds samples values, where Unity's holds
        /// samples times channels.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip(name, lengthSamples, frequency);

        // The sample data set through SetData (silence until then); kept, never played.
        private float[] _data;

        public bool SetData(float[] data, int offsetSamples)
        {
            _data ??= new float[samples];
            Array.Copy(data, 0, _data, offsetSamples, Math.Min(data.Length, samples - offsetSamples));
            return true;
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            if (_data != null)
            {
                Array.Copy(_data, offsetSamples, data, 0, Math.Min(data.Length, samples - offsetSamples));
            }
            return true;
        }

        // Stand-in only: a clip measured from WAV file bytes (RIFF "fmt " and "data" chunks); null when the bytes are not WAV.
        public static AudioClip FromWav(string name, byte[] bytes)
        {
            if (bytes is null || bytes.Length < 12 || Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF"
                || Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
            {
                return null;
            }
            int frequency = 0;
            int blockAlign = 0;
            int position = 12;
            while (position + 8 <= bytes.Length)
            {
                string id = Encoding.ASCII.GetString(bytes, position, 4);
                int size = BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(position + 4));
                if (id == "fmt " && position + 22 <= bytes.Length)
                {
                    frequency = BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(position + 12));
                    blockAlign = BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(position + 20));
                }
                else if (id == "data" && blockAlign > 0)
                {
                    int dataSize = Math.Min(size, bytes.Length - position - 8);
                    return new AudioClip(name, dataSize / blockAlign, frequency);
                }
                position += 8 + size + (size & 1);
            }
            return null;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        // Nothing is played here.
        public void Play()
        {
        }
    }
}
