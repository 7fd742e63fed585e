using System;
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
            ModProblems.AllModProblems.Clear();
            GameFrame.Boot(Folder);
        }

        // Runs one frame per input line, as the start does, and gives what the last frame drew.
        public List<string> Frames(params string[] inputs)
        {
            List<string> drawn = null;
            foreach (string input in inputs)
            {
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
            return Manager.Modifications.Single(m => m.Header.ComponentId.Name == name);
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
