using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Id;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Types;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Managing;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.Types.BuildGuides;
using UnityEngine;
using Xunit;
using static SeltaVel.Modding.Tests.TestData;

namespace SeltaVel.Modding.Tests
{
    // The core services as the boot joins them: loading, linking and connecting the mods, saving a new mod, code plugins
    // (tests/TestPlugin, copied into a mod folder), virtual mods, disabled mods and mod classes found by name.
    public class CoreServicesTests
    {
        [Fact]
        public void BootLoadsCoreAndPlayerModsSkipsTheDisabledOneLinksReplacesAndConnects()
        {
            using (var game = new TestGame())
            {
                // No mod holds this Guid, so ghostSwap has a target that is missing.
                Guid ghost = Guid.NewGuid();
                game.Boot();
                TextureDefinition stone = null;
                TextureDefinition moss = null;
                game.SaveNewMod("Base", mod =>
                {
                    stone = NewTexture(mod, "Stone", "stone.png");
                    moss = NewTexture(mod, "Moss", "moss.png");
                });
                string baseDir = Path.Combine(game.CoreModsDir, "Base");
                // Moving the folder under the core mods dir makes the next boot load Base as a
                // core mod.
                Directory.Move(Path.Combine(game.ModsDir, "Base"), baseDir);
                WriteAsset(baseDir, "stone.png", Png(3, 2));
                // Moss is 5 by 7, so the width 5 and height 7 asserted below come from Moss's
                // image, not Stone's 3 by 2.
                WriteAsset(baseDir, "moss.png", Png(5, 7));
                game.SaveNewMod("Sparrow", mod =>
                {
                    ((MaterialDefinition)mod.Materials.AddNew()).ColorTextureReference.Set(stone.ComponentId);
                    var swap = (TextureReplaceDefinition)mod.Get<TextureReplaces>().AddNew();
                    swap.GuidToReplace.Set(stone.ComponentId);
                    swap.GuidToReplaceWith.Set(moss.ComponentId);
                    var ghostSwap = (TextureReplaceDefinition)mod.Get<TextureReplaces>().AddNew();
                    ghostSwap.GuidToReplace.Set(new ComponentId(ghost, "Ghost"));
                    ghostSwap.GuidToReplaceWith.Set(moss.ComponentId);
                });
                string tips = Directory.CreateDirectory(Path.Combine(game.ModsDir, "Sparrow", "TipOfTheDay")).FullName;
                // A tips file holding invalid JSON.
                File.WriteAllText(Path.Combine(tips, "Bad_1234567.tipoftheday"), "{ \"Tips\": [ broken");
                // Wren is listed in disabled.json, so its "Ghost" texture never reaches the
                // configuration.
                Modification wren = game.SaveNewMod("Wren", mod => NewTexture(mod, "Ghost", "stone.png"));
                File.WriteAllText(Path.Combine(game.ModsDir, "disabled.json"), $"[\"{wren.Header.ComponentId.Guid}\"]");

                // the game's first boot: a broken component file is logged and skipped, not thrown
                Get.IsInGame = false;
                game.Boot();

                Assert.Equal(new[] { "Base", "Sparrow", "Wren" }, TestGame.Manager.Modifications.Select(m => m.Header.ComponentId.Name).OrderBy(n => n));
                Assert.True(game.Mod("Base").Header.Core);
                Assert.True(game.Mod("Wren").Header.Disabled);
                Assert.DoesNotContain(game.Mod("Wren"), ((ConfigurationManager)TestGame.Manager).EnabledMods);
                Textures textures = Configured.i.Textures;
                // Stone keeps its name but now has Moss's file. The ghost replacement adds a
                // second "Moss" under the ghost Guid.
                Assert.Equal(new[] { "Moss", "Moss", "Stone" }, textures.Components.Select(t => t.ComponentId.Name).OrderBy(n => n));

                // the material's reference is linked to Stone's id, counted once; the replacement gave Stone Moss's image
                MaterialDefinition wall = Configured.i.Materials.Components.Single();
                TextureDefinition replaced = textures.Find(stone.ComponentId.Guid);
                Assert.Same(replaced.ComponentId, wall.ColorTextureReference.Reference);
                Assert.Equal(1, replaced.ComponentId.NumberOfReferencesToThis);
                Assert.Equal("moss.png", replaced.FilenameOrUrl);

                // connected: runtime ids are the positions, and the textures were flushed before the material made of them
                Assert.Equal(Enumerable.Range(0, textures.ComponentCount), textures.Components.Select(t => t.ComponentId.RuntimeId));
                Assert.Same(replaced.Texture.GetTexture(), wall.Material.GetTexture("_MainTex"));
                Assert.Equal(5, wall.Material.GetTexture("_MainTex").width);

                // a replacement whose target no mod holds adds the replacement under the target's Guid, from its own mod folder
                Assert.Equal(7, textures.Find(ghost).Texture.GetTexture().height);
            }
        }

        [Fact]
        public void ReloadingRelinksEachReferenceOnceAndAClearedReferenceIsNotCounted()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    TextureDefinition stone = NewTexture(mod, "Stone", "stone.png");
                    var wall = (MaterialDefinition)mod.Materials.AddNew();
                    wall.ComponentId.Name = "Wall";
                    wall.ColorTextureReference.Set(stone.ComponentId);
                });
                game.Boot();
                // This reads the mod again on each call, because a reload puts new objects in
                // place of the loaded ones.
                Func<int> references = () => ((Modification)game.Mod("Sparrow")).Textures.Components.Single().ComponentId.NumberOfReferencesToThis;

                game.Frames("click Reload all mods");
                // Still 1 after a reload: linking the reference again does not add a second count.
                Assert.Equal(1, references());

                // The cleared reference has to be saved before the reload, or the reload would
                // read the old file back.
                game.Frames("click Sparrow", "click Materials", "click Wall", "click Clear", "click Save Sparrow to disk", "click Reload all mods");
                Assert.Equal(0, references());
            }
        }

        [Fact]
        public void NewModSavedAndLoadedBackKeepsItsComponentsGuidsAndStructFields()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                Quaternion turn = Quaternion.Euler(10f, 90f, 30f);
                Modification saved = game.SaveNewMod("Sparrow", mod =>
                {
                    TextureDefinition stone = NewTexture(mod, "Stone", "stone.png");
                    var wall = (MaterialDefinition)mod.Materials.AddNew();
                    // The alpha is not 1, so the check shows the whole colour is kept, not only
                    // RGB.
                    wall.HighlightColor = new Color(0.25f, 0.5f, 0.75f, 0.1f);
                    wall.ColorTextureReference.Set(stone.ComponentId);
                    var keel = new GuideElement("Keel");
                    keel.BlocksToPlace.Add(new GuideElement.GE { LocalPosition = new Vector3i(1, -2, 3), LocalRotation = turn });
                    ((BuildGuideDefinition)mod.BuildGuides.AddNew()).GuideStages.Add(keel);
                });

                game.Boot();

                var loaded = (Modification)game.Mod("Sparrow");
                Assert.Equal(saved.Header.ComponentId.Guid, loaded.Header.ComponentId.Guid);
                foreach (Type container in new[] { typeof(Textures), typeof(Materials), typeof(BuildGuides) })
                {
                    Assert.Equal(saved.TypeDictionary.Get(container).IComponents.Single().ComponentId.Guid,
                        loaded.TypeDictionary.Get(container).IComponents.Single().ComponentId.Guid);
                }
                MaterialDefinition wall = loaded.Materials.Components.Single();
                Assert.Equal(new Color(0.25f, 0.5f, 0.75f, 0.1f), wall.HighlightColor);
                // Same: the reference points at the ComponentId object of the texture loaded from
                // disk.
                Assert.Same(loaded.Textures.Components.Single().ComponentId, wall.ColorTextureReference.Reference);
                GuideElement.GE placed = loaded.BuildGuides.Components.Single().GuideStages.Single().BlocksToPlace.Single();
                Assert.Equal(new Vector3i(1, -2, 3), placed.LocalPosition);
                // Quaternion.Equals compares the four components exactly, so this checks the
                // rotation is the same after save and load.
                Assert.True(turn.Equals(placed.LocalRotation));
            }
        }

        [Fact]
        public void PluginDllIsLoadedAndCalledAfterThePluginItDependsOn()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // the chain of depends sets the order; two plugins of BadLoad throw in OnLoad, two of BadPostLoad fail after
                // loading: each such mod is dropped once, with its other plugins, and every other mod is called once
                foreach (string mod in new[] { "Alpha", "BadLoad", "BadPostLoad", "Beta" })
                {
                    // Each mod folder is saved first, because Install writes into a folder that
                    // must already exist.
                    game.SaveNewMod(mod);
                }
                // 2.5 lies between the versions refused below (1.9 and 3.1), so Beta is accepted.
                Install(game, "Beta", Meta("Beta", gameVersion: "2.5", depends: "\"BadPostLoad\""));
                Install(game, "BadPostLoad", Meta("BadPostLoad", depends: "\"BadLoad\""));
                Install(game, "BadLoad", Meta("BadLoad", depends: "\"Alpha\""));
                Install(game, "Alpha", Meta("Alpha"));

                // Loading plugins happens in a child process; see RunStart.
                RunStart(game);

                // Each plugin appends its own lines to calls.txt. BadLoad has no
                // AfterAllPluginsLoaded line because it was dropped when OnLoad threw.
                Assert.Equal("Alpha OnLoad\nBadLoad OnLoad\nBadPostLoad OnLoad\nBeta OnLoad\n"
                    + "Alpha AfterAllPluginsLoaded\nBadPostLoad AfterAllPluginsLoaded\nBeta AfterAllPluginsLoaded\n",
                    File.ReadAllText(Path.Combine(game.ModsDir, "calls.txt")));
            }
        }

        [Fact]
        public void PluginLoaderRefusesEachFaultyPluginWithAModProblemAndLoadsNone()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                var plugins = new Dictionary<string, string>
                {
                    ["MissingKey"] = Meta("MissingKey").Replace(", \"gameversion\": \"3.0.0\"", ""),
                    ["BadJson"] = "{ \"name\": \"BadJson\", ",
                    ["Obsolete"] = Meta("Obsolete", gameVersion: "1.9"),
                    ["TooRecent"] = Meta("TooRecent", gameVersion: "3.1"),
                    ["Orphan"] = Meta("Orphan", depends: "\"Nobody\""),
                    ["NoDll"] = Meta("NoDll", filename: "Gone.dll"),
                };
                foreach (KeyValuePair<string, string> plugin in plugins)
                {
                    game.SaveNewMod(plugin.Key);
                    Install(game, plugin.Key, plugin.Value);
                }

                // A boot in this process is enough, because every plugin is refused and no
                // assembly is loaded.
                game.Boot();

                // Problems are keyed by folder path. Only the folder's name is compared, sorted
                // ordinally, so the order in which the mods were found does not matter.
                Assert.Equal(new[]
                {
                    "BadJson: 'BadJson' <color=orange> Fatal error loading checking fields of 'plugin.json' file. The JSON syntax must be incorrect.</color>",
                    "MissingKey: 'MissingKey' <color=red> Missing key in 'plugin.json'</color>",
                    "NoDll: 'NoDll' <color=red> Fatal error while loading mod (DLL not found). Please delete mod until it has been updated to ensure normal play (or disable mod loading).</color>",
                    "Obsolete: 'Obsolete' <color=red> Obsolete ('1.9')</color>",
                    "Orphan: 'Orphan' <color=red> Dependencies not met</color>",
                    "TooRecent: 'TooRecent' <color=red> Too recent ('3.1')</color>",
                }, ModProblems.AllModProblems.Select(p => Path.GetFileName(p.Key) + ": " + p.Value).OrderBy(p => p, StringComparer.Ordinal));
                // A problem keeps the Guid of its mod, so it can be linked back to that mod.
                Assert.Equal(game.Mod("NoDll").Header.ComponentId.Guid, ModProblems.AllModProblems[Path.Combine(game.ModsDir, "NoDll")].Guid);
                Assert.False(File.Exists(Path.Combine(game.ModsDir, "calls.txt")));
            }
        }

        [Fact]
        public void VirtualModOfALoadedPluginIsDiscoveredWithItsCustomisedMaterialAndLoadedTextures()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Lamp");
                Install(game, "Lamp", Meta("Lamp"));
                // No mod named Lantern was saved. The image is placed where the Lamp plugin's
                // virtual mod looks for it.
                WriteAsset(Path.Combine(game.ModsDir, "Lantern"), "Glass/T_Base_Color.png", Png(3, 2));

                // Frame i is the one drawn with input i.
                List<List<string>> frames = RunStart(game, "click Lantern", "click Materials", "click Glass", "click Textures", "click Base_Color");

                Assert.Contains("toggle: [x] Lantern", frames[0]);
                List<string> glass = frames[2];
                var shown = new Dictionary<string, string>
                {
                    ["Color map texture ID"] = "label: Base_Color",
                    ["Bump map texture ID"] = "label: Normal",
                    ["Height map texture ID"] = "label: Height",
                    ["Ambient occlusion map texture ID"] = "label: AO",
                    ["Metallic texture ID"] = "label: Metal",
                    ["Smoothness texture ID"] = "label: Smoothness",
                    ["Normal Scalar"] = "field: 0.30",
                    ["Height Scalar"] = "field: 0.40",
                    ["Occlusion Scalar"] = "field: 0.60",
                    ["Metallic Scale"] = "field: 0.70",
                    ["Smoothness Scale"] = "field: 0.80",
                    ["Texture Scale"] = "field: 0.90",
                };
                foreach (KeyValuePair<string, string> row in shown)
                {
                    // In a drawn row, the value sits two lines after its label.
                    Assert.Equal(row.Value, glass[glass.IndexOf("label: " + row.Key) + 2]);
                }
                Assert.Contains("toggle: [x] Remap UVs in chunk", glass);
                // only the configuration's flush loads a texture's image
                Assert.Contains("field: Glass/T_Base_Color.png", frames[4]);
                Assert.Contains("box: Texture", frames[4]);
            }
        }

        [Fact]
        public void SetEnabledWritesDisabledJsonAndTheNextBootSkipsTheModsPlugin()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                Guid guid = game.SaveNewMod("Sparrow").Header.ComponentId.Guid;
                // The named DLL is missing, so the boot records a ModProblem for this folder.
                Install(game, "Sparrow", Meta("Sparrow", filename: "Gone.dll"));
                string folder = Path.Combine(game.ModsDir, "Sparrow");
                string disabledJson = Path.Combine(game.ModsDir, "disabled.json");
                game.Boot();
                ModProblem problem = ModProblems.AllModProblems[folder];

                problem.SetEnabled(false);
                // SetEnabled writes disabled.json at once, without waiting for a boot.
                Assert.Equal($"[\"{guid}\"]", File.ReadAllText(disabledJson));
                game.Boot();
                Assert.True(game.Mod("Sparrow").Header.Disabled);
                Assert.False(problem.IsEnabled());
                // A disabled mod's plugin is skipped, so no problem is reported for it.
                Assert.Empty(ModProblems.AllModProblems);

                problem.SetEnabled(true);
                Assert.Equal("[]", File.ReadAllText(disabledJson));
                game.Boot();
                Assert.False(game.Mod("Sparrow").Header.Disabled);
                // Once the mod is enabled again, the plugin fails again and its problem returns.
                Assert.True(ModProblems.AllModProblems.ContainsKey(folder));
            }
        }

        [Fact]
        public void ValuesQueuedTwiceForTheMainThreadFromAWorkerAreEachApplied()
        {
            var applied = new List<string>();
            var callback = new Recorder(applied);
            // Running the queue first clears out callbacks left by earlier work, so the list holds
            // only this test's values.
            GameEvents.Callbacks.RunMainThreadCallbacks();
            var worker = new Thread(() =>
            {
                callback.Enqueue("Stone", 1);
                callback.Enqueue("Marble", 2);
            });
            worker.Start();
            worker.Join();
            // Values queued from another thread wait until the main thread runs the queue.
            Assert.Empty(applied);

            GameEvents.Callbacks.RunMainThreadCallbacks();
            // Both values are applied, in the order they were queued. A second value does not
            // overwrite the first.
            Assert.Equal(new[] { "Stone 1", "Marble 2" }, applied);
        }

        private sealed class Recorder : CallbackWithObjects<List<string>, string, int>
        {
            public Recorder(List<string> applied) : base(applied)
            {
            }

            /// <summary>
            /// This is called when the queue is run, with the list passed to the base constructor.
            /// </summary>
            protected override void ApplyTo(List<string> applied, string name, int count)
            {
                applied.Add(name + " " + count);
            }
        }

        [Fact]
        public void ConstructModClassMakesTheLoadedClassOfThatNameOrElseTheDefault()
        {
            using (var game = new TestGame())
            {
                // the loader holds the types of the game's own assembly as it holds a plugin's
                game.Boot();

                // The class is found by its name. An unknown name or null falls back to the second
                // type argument.
                Assert.IsType<MaterialDefinition>(Helper.Helper.ConstructModClass<IModComponent, TextureDefinition>("MaterialDefinition"));
                Assert.IsType<TextureDefinition>(Helper.Helper.ConstructModClass<IModComponent, TextureDefinition>("NoSuchClass"));
                Assert.IsType<TextureDefinition>(Helper.Helper.ConstructModClass<IModComponent, TextureDefinition>((string)null));
                Assert.IsType<MaterialDefinition>(Helper.Helper.ConstructModClass<IModComponent, TextureDefinition>(typeof(MaterialDefinition)));
                Assert.IsType<TextureDefinition>(Helper.Helper.ConstructModClass<IModComponent, TextureDefinition>((Type)null));
            }
        }

        private static TextureDefinition NewTexture(Modification mod, string name, string file)
        {
            var texture = (TextureDefinition)mod.Textures.AddNew();
            texture.ComponentId.Name = name;
            texture.FilenameOrUrl = file;
            return texture;
        }

        private static string Meta(string name, string gameVersion = "3.0.0", string depends = "", string filename = "TestPlugin.dll")
        {
            // The depends argument is inserted as raw JSON inside the brackets, so each name must
            // carry its own quotes. The default game version 3.0.0 is accepted.
            return $"{{ \"name\": \"{name}\", \"version\": \"1.0\", \"depends\": [{depends}], \"conflicts\": [], \"filename\": \"{filename}\", \"gameversion\": \"{gameVersion}\" }}";
        }

        // plugin.json and the test plugin's DLL (built beside the tests) in the mod's folder
        private static void Install(TestGame game, string mod, string pluginJson)
        {
            string folder = Path.Combine(game.ModsDir, mod);
            File.WriteAllText(Path.Combine(folder, "plugin.json"), pluginJson);
            // TestPlugin.dll is always copied, whatever file name plugin.json gives.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "TestPlugin.dll"), Path.Combine(folder, "TestPlugin.dll"));
        }

        // The start in a process of its own, as a game run is: a plugin's assembly stays loaded in its process for good, and
        // its virtual mod would join every later boot of the other tests. Gives each frame's drawn lines.
        private static List<List<string>> RunStart(TestGame game, params string[] inputs)
        {
            string host = Environment.ProcessPath;
            // The test host is used when it is dotnet itself. Otherwise dotnet is looked up on the
            // PATH.
            var start = new ProcessStartInfo(Path.GetFileNameWithoutExtension(host) == "dotnet" ? host : "dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SeltaVel.Modding.Start.dll"));
            start.ArgumentList.Add(game.Folder);
            using (Process process = Process.Start(start))
            {
                // Standard error is read at the same time as standard output, so neither pipe can
                // fill and block the child.
                Task<string> log = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(string.Join("\n", inputs) + "\n");
                // Closing standard input marks the end of the inputs for the child.
                process.StandardInput.Close();
                // Carriage returns are removed so the split on "---\n" also works with Windows
                // line endings.
                string output = process.StandardOutput.ReadToEnd().Replace("\r", "");
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, log.Result);
                // Frames are separated by "---" lines. Empty pieces, such as the one after the
                // last separator, are dropped.
                return output.Split("---\n", StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split('\n').ToList()).ToList();
            }
        }
    }
}
