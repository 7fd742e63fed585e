using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SeltaVel.Modding.Managing;
using SeltaVel.Modding.Start;
using Xunit;

// The game's singletons are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeltaVel.Modding.Tests
{
    // A game folder that the test writes, booted and driven frame by frame as the start does.
    public sealed class TestGame : IDisposable
    {
        public TestGame()
        {
            // A fresh GUID per game keeps the folders of separate tests apart; "N" gives 32 hex
            // digits with no hyphens.
            Folder = Path.Combine(Path.GetTempPath(), "seltavel-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ModsDir);
            Directory.CreateDirectory(CoreModsDir);
        }

        public string Folder { get; }

        public string ModsDir => Path.Combine(Folder, "Mods");

        public string CoreModsDir => Path.Combine(Folder, "CoreMods");

        public static IConfigurationManager Manager => ConfigurationManager.Instance;

        // Boots as the start does: plugins, mods, configuration, then the mod editor opens.
        public void Boot()
        {
            // the game reads disabled.json and collects mod problems once a process
            typeof(ModDisabler).GetField("_disabledMods", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Problems left from an earlier test would otherwise show up in this boot.
            ModProblems.AllModProblems.Clear();
            GameFrame.Boot(Folder);
        }

        // Runs one frame per input line, as the start does, and gives what the last frame drew.
        public List<string> Frames(params string[] inputs)
        {
            // Stays null when no inputs are given.
            List<string> drawn = null;
            foreach (string input in inputs)
            {
                // Every frame runs, but only the last frame's drawing is returned.
                drawn = GameFrame.Run(input);
            }
            return drawn;
        }

        // A player mod made and saved through the game's own code, then loaded again by a fresh boot.
        public Modification SaveNewMod(string name, Action<Modification> fill = null)
        {
            Modification mod = Manager.AddNewMod(name);
            fill?.Invoke(mod);
            mod.Save();
            return mod;
        }

        public IModification Mod(string name)
        {
            // Single throws when no mod, or more than one mod, has that name.
            return Manager.Modifications.Single(m => m.Header.ComponentId.Name == name);
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
            {
                // Recursive, so the mods and assets written inside go too.
                Directory.Delete(Folder, true);
            }
        }
    }

    // Small asset files the tests write into a mod's Assets folder.
    public static class TestData
    {
        public const string Triangle = "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 3\n";

        // Writes <mod folder>/Assets/<file> (text or bytes) and gives its path.
        public static string WriteAsset(string modDir, string file, object content)
        {
            string path = Path.Combine(modDir, "Assets", file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Anything that is not a byte array must be a string, or the cast throws.
            if (content is byte[] bytes)
            {
                File.WriteAllBytes(path, bytes);
            }
            else
            {
                File.WriteAllText(path, (string)content);
            }
            return path;
        }

        // A PNG's signature and size header: all that the engine stand-in reads of an image.
        public static byte[] Png(int width, int height)
        {
            // The width goes at offset 16 and the height at offset 20, big-endian as PNG stores
            // them. For example, Png(2, 3) ends with 00 00 00 02 00 00 00 03.
            var png = new byte[24];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
            BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(16), width);
            BinaryPrimitives.WriteInt32BigEndian(png.AsSpan(20), height);
            return png;
        }

        // A mono 16-bit PCM WAV.
        public static byte[] Wav(int frequency, int samples)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                // Char arrays are written as raw bytes; Write(string) would add a length prefix.
                writer.Write("RIFF".ToCharArray());
                // The RIFF size is 36 bytes of header after it plus two bytes per mono 16-bit
                // sample. For example, 100 samples give 236.
                writer.Write(36 + samples * 2);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(frequency);
                // The byte rate is frequency × 2, e.g. 44100 gives 88200.
                writer.Write(frequency * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write("data".ToCharArray());
                writer.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                {
                    writer.Write((short)(i * 50));
                }
            }
            // ToArray still works after the writer has closed the stream.
            return stream.ToArray();
        }
    }
}
