using System;
using System.IO;
using SeltaVel.Core.Id;
using SeltaVel.Modding;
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
            string folder = Path.GetDirectoryName(typeof(Lamplighter).Assembly.Location);
            File.AppendAllText(Path.Combine(folder, "..", "calls.txt"), Path.GetFileName(folder) + " " + call + "\n");
        }
    }

    // A virtual mod: a material made of six textures from Mods/Lantern/Assets/Glass/, customised.
    public class Lantern : VirtualMod
    {
        public override string ModName => "Lantern";

        public override bool Core => false;

        public Lantern()
        {
            AddMaterial(new ComponentId("Glass", Guid.NewGuid()), ModSource.File, "Glass", ".png")
                .NormalScale(0.3f).HeightScale(0.4f).AoScale(0.6f).MetalScale(0.7f).SmoothnessScale(0.8f).SetTextureScale(0.9f)
                .IsTriplanar();
        }
    }
}
