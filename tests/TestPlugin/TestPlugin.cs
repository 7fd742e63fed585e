using System;
using System.IO;
using SeltaVel.Core.Id;
using SeltaVel.Modding.Types;

namespace SeltaVel.Modding.TestPlugin
{
    // A code plugin for the tests: each call is written to Mods/calls.txt as "<plugin folder> <call>".
    public class Lamplighter : GamePlugin_PostLoad
    {
        public string name => "Lamplighter";

        public Version version => new Version(1, 0);

        public void OnLoad()
        {
            Record("OnLoad");
        }

        public bool AfterAllPluginsLoaded()
        {
            Record("AfterAllPluginsLoaded");
            return true;
        }

        public void OnSave()
        {
        }

        private static void Record(string call)
        {
            // The DLL's own folder is the mod folder it was loaded from, so calls.txt lands one
            // level up and each line names the copy that made the call.
            string folder = Path.GetDirectoryName(typeof(Lamplighter).Assembly.Location);
            File.AppendAllText(Path.Combine(folder, "..", "calls.txt"), Path.GetFileName(folder) + " " + call + "\n");
        }
    }

    // Two more plugins of the DLL, quiet but in a mod folder named BadLoad (OnLoad throws) or BadPostLoad (post-load fails).
    public class Fuse : GamePlugin_PostLoad
    {
        /// <summary>
        /// Taken from the runtime type, so SecondFuse reports its own name.
        /// </summary>
        public string name => GetType().Name;

        public Version version => new Version(1, 0);

        public void OnLoad()
        {
            if (Folder == "BadLoad")
            {
                throw new InvalidOperationException(name + " blew");
            }
        }

        public bool AfterAllPluginsLoaded()
        {
            // Returning false is how this plugin reports a failed post-load.
            return Folder != "BadPostLoad";
        }

        public void OnSave()
        {
        }

        /// <summary>
        /// Depends on where this copy of the DLL was loaded from, so the same code acts differently
        /// in each mod folder.
        /// </summary>
        private static string Folder => Path.GetFileName(Path.GetDirectoryName(typeof(Fuse).Assembly.Location));
    }

    public class SecondFuse : Fuse
    {
    }

    // A virtual mod: a material made of six textures from Mods/Lantern/Assets/Glass/, customised.
    public class Lantern : VirtualMod
    {
        public override string ModName => "Lantern";

        public override bool Core => false;

        public Lantern()
        {
            // A new Guid is made on every construction, so the material's id differs from one
            // instance to the next.
            AddMaterial(new ComponentId("Glass", Guid.NewGuid()), ModSource.File, "Glass", ".png")
                .NormalScale(0.3f).HeightScale(0.4f).AoScale(0.6f).MetalScale(0.7f).SmoothnessScale(0.8f).SetTextureScale(0.9f)
                .IsTriplanar();
        }
    }
}
