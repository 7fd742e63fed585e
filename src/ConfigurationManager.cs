/*
 * Loads every mod and merges the components of the enabled ones into one process-wide
 * configuration. The lazily created singleton's constructor first calls Load, which clears the mod
 * bags and the linker and reads core mods, then player mods, then script-defined virtual mods,
 * before linking them all. Player and core folders are read by running one LoadMod task per mod
 * directory through TaskThreadPool, which is why Modifications and EnabledMods are concurrent
 * bags. BuildConfiguration then fills a fresh Configured object with the enabled mods' components,
 * runs replacements and connects it. TearDown unregisters the material handler and drops the
 * singleton, so the next Instance access repeats the whole sequence.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SeltaVel.Core.CSharp;
using SeltaVel.Core.Collections;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Id;
using SeltaVel.Core.JsonPlus;
using SeltaVel.Core.Threading;
using SeltaVel.Core.Timing;
using SeltaVel.Modding.Containers;
using SeltaVel.Profiling;

namespace SeltaVel.Modding.Managing
{
    public class ConfigurationManager : IConfigurationManager
    {
        public ConfigurationManagerComponentLinker Linker { get; private set; }

        public void TearDown()
        {
            GameEvents.RebuildMaterials.UnRegWithEvent(RebuildMaterials);
            _instance = null;
        }

        private static ConfigurationManager _instance = null;

        public static IConfigurationManager Instance
        {
            get { return _instance ?? (_instance = new ConfigurationManager()); }
        }

        public ConcurrentBag<IModification> Modifications { get; } = new ConcurrentBag<IModification>();
        /// <summary>
        /// Only mods in this bag feed components into BuildConfiguration; a disabled mod still sits
        /// in Modifications.
        /// </summary>
        public ConcurrentBag<IModification> EnabledMods = new ConcurrentBag<IModification>();

        public Configured Configuration = null;

        private ConfigurationManager()
        {
            BootProfiler.Add("Kick common Mod adder", true);
            CommonModAdder.Kick();
            // The singleton is assigned here, before loading starts, so anything reached during
            // Load or BuildConfiguration that reads Instance gets this object instead of
            // constructing a second manager.
            _instance = this;

            BootProfiler.Next("new component linker");
            Linker = new ConfigurationManagerComponentLinker();

            BootProfiler.Next("CompleteInitialise.Start()");
            ModdingProfiler.Instance.CompleteInitialise.Start();

            BootProfiler.Next("load");
            // Load must come before BuildConfiguration, because building reads EnabledMods, which
            // Load fills.
            Load();

            BootProfiler.Next("Build Configuration");
            BuildConfiguration();

            BootProfiler.Next("CompleteInitialise.Finish");
            ModdingProfiler.Instance.CompleteInitialise.Finish();

            BootProfiler.Next("RebuildMaterials");
            // The handler is registered after the configuration exists, because RebuildMaterials
            // reads the Materials component through Configured.i.
            GameEvents.RebuildMaterials.RegWithEvent(RebuildMaterials);

            BootProfiler.StopLast();
        }

        private void RebuildMaterials()
        {
            var materials = Configured.i.Get<Materials>();
            materials.Flush();
        }

        public Modification AddNewMod(string modName)
        {
            // The mod's directory is the permanent mod path for that name, and the mod is enabled
            // at once with no disabled-list check.
            var mod = new Modification(modName, Core.Constants.Get.PermanentPaths.GetSpecificModDir(modName).ToString(), Linker);
            InstallMod(mod);

            return mod;
        }

        public void InstallMod(Modification mod)
        {
            Modifications.Add(mod);
            EnabledMods.Add(mod);
        }

        private static ModificationHeader LoadModHeader(string modDirectory, bool core)
        {
            // TypeNameHandling.Auto lets the header file record concrete types for polymorphic
            // members.
            return Core.JsonPlus.Helper.Convert<ModificationHeader>(modDirectory + "/header.header", TypeNameHandling.Auto);
        }

        public Modification LoadMod(string modDirectory, bool core)
        {
            ModificationHeader header = LoadModHeader(modDirectory, core);

            // The stored directory always ends in a slash, so "Mods/Foo" becomes "Mods/Foo/".
            header.ModDirectoryWithSlash = modDirectory + "/";
            header.Core = core;

            // A mod is disabled when its component GUID is in ModDisabler's list; it is then added
            // to Modifications but not to EnabledMods.
            header.Disabled = ModDisabler.DisabledMods.Contains(header.ComponentId.Guid);

            Modification mod = new Modification(header, Linker);

            Modifications.Add(mod);
            if (!mod.Header.Disabled)
            {
                EnabledMods.Add(mod);
            }
            return mod;
        }

        public void BuildConfiguration()
        {
            ModdingProfiler.Instance.BuildConfiguration.Start();

            BootProfiler.Add("new configured");
            Configuration = new Configured();

            BootProfiler.Next("SetComponents");

            foreach (var type in Configuration.TypeDictionary.Keys)
            {
                // For each configuration type, this concatenates that type's IComponents from
                // every enabled mod, in the order the bag enumerates, which ConcurrentBag does not
                // keep as insertion order.
                var comps = EnabledMods.Select(t => t.TypeDictionary.Get(type)).SelectMany(t => t.IComponents);
                Configuration.TypeDictionary.Get(type).SetComponents(comps);
            }

            BootProfiler.Next("Get UiElements");
            Ui.Elements.UiDef.Finder = Configuration.Get<UiElements>();

            BootProfiler.Next("RunReplacements");
            Configuration.RunReplacements(Linker);
            BootProfiler.Next("Connect");
            Configuration.Connect();

            BootProfiler.StopLast();

            ModdingProfiler.Instance.BuildConfiguration.Finish();

            Core.ImageFinder.AssetFinder<Core.ImageFinder.IImageSource, Core.ImageFinder.IImage>.AddSource(new ImageSourceMods());
            Core.ImageFinder.AssetFinder<Core.ImageFinder.ISoundSource, Core.ImageFinder.ISound>.AddSource(new SoundSourceMods());
        }

        public DictionaryOfTypedTypes<IVirtualMod> VirtualMods { get; } = new DictionaryOfTypedTypes<IVirtualMod>();

        public void Load()
        {
            BootProfiler.Add("clear modifications");
            // Both bags and the linker are emptied first, so calling Load again rebuilds from
            // scratch instead of adding duplicates.
            Modifications.Clear();

            BootProfiler.Next("clear enabled mods");
            EnabledMods.Clear();

            BootProfiler.Next("clear linker");
            Linker.ClearAll();

            BootProfiler.Next("load core mod");
            // Core mods are read before player mods and are flagged core.
            LoadModsInFolder(Core.Constants.Get.ProfilePaths.CoreModDir().ToString(), true);

            BootProfiler.Next("load player mods");
            LoadModsInFolder(Core.Constants.Get.PermanentPaths.RootModDir().ToString(), false);

            BootProfiler.Next("load scripted mods");
            LoadScriptMods();

            BootProfiler.Next("link");
            // Linking runs only after core, player and virtual mods are all in place.
            Linker.LinkAll();

            BootProfiler.StopLast();
        }

        private void LoadScriptMods()
        {
            VirtualMods.Clear();
            int count = 0;
            // Every type implementing IVirtualMod is constructed and always enabled; VirtualMods
            // keys each one by its concrete type.
            foreach (var vmod in Mirror.ConstructAllOfInterface<IVirtualMod>())
            {
                count++;
                vmod.PostLoadInitiate(Linker);
                Modifications.Add(vmod);
                EnabledMods.Add(vmod);
                VirtualMods.Add(vmod.GetType(), vmod);
            }

            AdvLogger.LogInfo($"{count} virtual mods discovered");
        }

        private void LoadModsInFolder(String path, bool core)
        {
            ModdingProfiler.Instance.LoadModsJson.Start();
            // A missing folder is created, so it contributes no mods rather than failing the scan.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Only the immediate subfolders of the path are searched, and a subfolder counts as a
            // mod when it holds a .header file.
            var headers = Directory.GetDirectories(path).SelectMany(p => Directory.GetFiles(p, "*.header")).ToList();
            var directories = headers.Select(fn => Path.GetDirectoryName(fn)).ToList();

            BootProfiler.Next("Create mod load tasks");
            List<Task> tasks = new List<Task>();
            foreach (var directory in directories)
            {
                tasks.Add(new Task(() => LoadMod(directory, core)));
            }

            BootProfiler.Next("Run mod tasks parallel");
            // The pool is built only to run the queued load tasks; no reference to it is kept.
            new TaskThreadPool(tasks);

            BootProfiler.Next("Run main thread callbacks");
            GameEvents.Callbacks.RunMainThreadCallbacks();

            ModdingProfiler.Instance.LoadModsJson.Finish();
        }
    }
}
