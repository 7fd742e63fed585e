// Plain stand-in for the Unity engine (UnityEngine): Texture and Texture2D. Only an image's size is read; nothing is rendered.
using System;
using System.Buffers.Binary;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from the PNG or JPEG header; false when the bytes are neither.
        public bool LoadImage(byte[] data)
        {
            if (!TryReadSize(data, out int w, out int h))
            {
                return false;
            }
            width = w;
            height = h;
            return true;
        }

        private static bool TryReadSize(byte[] data, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (data is null)
            {
                return false;
            }
            // PNG: 8-byte signature, then the IHDR chunk (length, "IHDR", width, height as big-endian ints).
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
                height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
                return true;
            }
            // JPEG: walk the segments to a start-of-frame marker (C0..CF except C4, C8, CC), which holds height then width.
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length && data[i] == 0xFF)
                {
                    byte marker = data[i + 1];
                    int length = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 2));
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 5));
                        width = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 7));
                        return true;
                    }
                    i += 2 + length;
                }
            }
            return false;
        }
    }
}
