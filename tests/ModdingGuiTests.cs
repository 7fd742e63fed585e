/*
 * Drives the whole modding editor GUI through TestGame.Frames, which takes inputs such as "click
 * <text>" or "type <label> = <text>" and returns the lines the last frame drew. An empty input
 * runs a frame with no input, which lets a result show after a confirming click. Most tests save
 * mods with SaveNewMod and Boot again, so the editor starts with those mods on disk. Each then
 * acts in the editor and checks the files under ModsDir, TestGame.Manager's mod list or the live
 * configuration in Configured.i. AddTexture and Textures are shorthands for the texture list in a
 * mod's type dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SeltaVel.Core.UiSounds;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Managing;
using SeltaVel.Modding.Start;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.Types.BuildGuides;
using SeltaVel.Modding.Ui;
using SeltaVel.Ui.Displayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Modding.Tests
{
    public class ModdingGuiTests
    {
        /// <summary>
        /// The full label text of the component name field, which a "type" input has to match
        /// exactly.
        /// </summary>
        private const string NameLabel = "Component name (not localised, not displayed, avoid changing this)";

        [Fact]
        public void ARenamedComponentIsSavedUnderItsNewName()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // The second Boot starts the editor with Sparrow already saved on disk.
                game.SaveNewMod("Sparrow", m => AddTexture(m, "Stone"));
                game.Boot();

                game.Frames("click Sparrow", "click Textures", "click Stone", "type " + NameLabel + " = Granite", "click Save Sparrow to disk");

                // Single means only one texture file remains after the rename; only the "Granite_"
                // prefix of its name is fixed, and the rest is not asserted.
                string file = Directory.GetFiles(Path.Combine(game.ModsDir, "Sparrow", "Textures")).Single();
                Assert.StartsWith("Granite_", Path.GetFileName(file));
                Assert.Contains("\"Name\": \"Granite\"", File.ReadAllText(file));
            }
        }

        [Fact]
        public void TheNewModPopUpAddsANamedModOnlyOnOk()
        {
            using (var game = new TestGame())
            {
                game.Boot();

                // The empty last input runs one more frame after OK, and in that frame the new mod
                // is listed opened.
                List<string> drawn = game.Frames("click Add a new mod", "type Mod name: = Wren", "click OK", "");
                Assert.Contains("toggle: [x] Wren", drawn);
                game.Frames("click Save Wren to disk");
                Assert.Contains("\"Name\": \"Wren\"", File.ReadAllText(Path.Combine(game.ModsDir, "Wren", "header.header")));

                // OK with no name typed, and Cancel after a name is typed, both add nothing, so
                // Wren stays the only mod.
                game.Frames("click Add a new mod", "click OK");
                game.Frames("click Add a new mod", "type Mod name: = Finch", "click Cancel");
                Assert.Equal(new[] { "Wren" }, TestGame.Manager.Modifications.Select(m => m.Header.ComponentId.Name));
            }
        }

        [Fact]
        public void AComponentIsAddedCopiedPastedIntoAnotherModAndDeleted()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow");
                game.SaveNewMod("Wren", m => AddTexture(m, "Pebble"));
                game.Boot();

                // Stone is made and copied in Sparrow; Wren is then opened and the copy is pasted
                // with Pebble selected.
                game.Frames("click Sparrow", "click Textures", "click Add a new component", "type " + NameLabel + " = Stone", "click Copy Stone");
                game.Frames("click Wren", "click Pebble", "click Paste Stone");
                TextureDefinition stone = Textures(game.Mod("Sparrow")).Single();
                TextureDefinition pasted = Textures(game.Mod("Wren")).Single(t => t.ComponentId.Name == "Stone");
                // The pasted component is a new one with its own Guid, not a second reference to
                // Sparrow's Stone.
                Assert.NotEqual(stone.ComponentId.Guid, pasted.ComponentId.Guid);

                // The delete acts in Wren, the mod open at that point, so Sparrow's Stone is
                // untouched.
                game.Frames("click Stone", "click Delete selected component permanently");
                Assert.Equal(new[] { "Pebble" }, Textures(game.Mod("Wren")).Select(t => t.ComponentId.Name));
                Assert.Single(Textures(game.Mod("Sparrow")));

                // a mod saved with its last component deleted loads again without it
                game.Frames("click Sparrow", "click Save Sparrow to disk", "click Stone", "click Delete selected component permanently",
                    "click Save Sparrow to disk");
                game.Boot();
                Assert.Empty(Textures(game.Mod("Sparrow")));
            }
        }

        [Fact]
        public void RemovingUnreferencedComponentsAsksForEachUnreferencedOne()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", m =>
                {
                    AddTexture(m, "Pebble");
                    AddTexture(m, "Stone");
                    var material = (MaterialDefinition)m.TypeDictionary.Get<Materials>().AddNew();
                    // Marble is referenced by the material's colour texture, while Pebble and
                    // Stone are referenced by nothing.
                    material.ColorTextureReference.Set(AddTexture(m, "Marble").ComponentId);
                });
                game.Boot();

                // The unreferenced components are asked about one at a time, Pebble first.
                List<string> drawn = game.Frames("click Sparrow", "click Textures", "click Remove components which are unreferenced.");
                Assert.Contains("area: Remove Pebble?", drawn);
                // "Remove it" deletes Pebble and moves on to Stone; "Leave it" keeps Stone and
                // ends the questions.
                drawn = game.Frames("click Remove it", "");
                Assert.Contains("area: Remove Stone?", drawn);
                drawn = game.Frames("click Leave it", "");
                Assert.DoesNotContain(drawn, line => line.StartsWith("area: Remove"));
                Assert.Equal(new[] { "Marble", "Stone" }, Textures(game.Mod("Sparrow")).Select(t => t.ComponentId.Name));
            }
        }

        [Fact]
        public void DisablingAndEnablingAfterRestartWritesDisabledJson()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                Guid guid = game.SaveNewMod("Sparrow").Header.ComponentId.Guid;
                game.Boot();
                string disabledJson = Path.Combine(game.ModsDir, "disabled.json");

                // The click writes disabled.json at once; the mod stays loaded, and the button
                // changes to Enable.
                List<string> drawn = game.Frames("click Sparrow", "click Disable Sparrow after restart", "");
                Assert.Contains(guid.ToString(), File.ReadAllText(disabledJson));
                Assert.Contains("button: Enable Sparrow after restart", drawn);

                // After the next Boot, the header is marked disabled and the mod is left out of
                // the enabled mods.
                game.Boot();
                Assert.True(game.Mod("Sparrow").Header.Disabled);
                Assert.DoesNotContain(((ConfigurationManager)TestGame.Manager).EnabledMods, m => m.Header.ComponentId.Guid == guid);

                game.Frames("click Sparrow", "click Enable Sparrow after restart");
                // Enabling again rewrites disabled.json as an empty JSON array.
                Assert.Equal("[]", File.ReadAllText(disabledJson));
            }
        }

        [Fact]
        public void DeletingAModFromTheDriveAsksFirstAndIsNotOfferedForCoreMods()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow");
                game.SaveNewMod("Kestrel");
                // Moving Kestrel's folder into CoreModsDir makes it load as a core mod at the next
                // Boot, and no delete button is offered for it.
                Directory.Move(Path.Combine(game.ModsDir, "Kestrel"), Path.Combine(game.CoreModsDir, "Kestrel"));
                game.Boot();
                string folder = Path.Combine(game.ModsDir, "Sparrow");

                Assert.DoesNotContain("button: DELETE Kestrel FROM DRIVE", game.Frames("click Kestrel"));
                // No closes the prompt and leaves the folder in place.
                game.Frames("click Sparrow", "click DELETE Sparrow FROM DRIVE", "click No");
                Assert.True(Directory.Exists(folder));

                // Sparrow is still selected, so its delete button is clicked again without
                // reopening the mod; Yes removes the folder, its entries in the drawn list and the
                // loaded mod.
                List<string> drawn = game.Frames("click DELETE Sparrow FROM DRIVE", "click Yes", "");
                Assert.False(Directory.Exists(folder));
                Assert.DoesNotContain(drawn, line => line.Contains("Sparrow"));
                Assert.Equal(new[] { "Kestrel" }, TestGame.Manager.Modifications.Select(m => m.Header.ComponentId.Name));
            }
        }

        [Fact]
        public void ReloadingAllModsPicksUpAModWrittenToDisk()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Wren");
                string header = File.ReadAllText(Path.Combine(game.ModsDir, "Wren", "header.header"));
                game.Boot();
                Directory.CreateDirectory(Path.Combine(game.ModsDir, "Finch"));
                // Finch's header is Wren's with the name replaced and a new Guid, so the two mods
                // do not share an id.
                File.WriteAllText(Path.Combine(game.ModsDir, "Finch", "header.header"),
                    header.Replace("Wren", "Finch").Replace(game.Mod("Wren").Header.ComponentId.Guid.ToString(), Guid.NewGuid().ToString()));

                // A mod written to disk after Boot is not listed until "Reload all mods" is
                // clicked.
                Assert.DoesNotContain("toggle: [ ] Finch", game.Frames(""));
                Assert.Contains("toggle: [ ] Finch", game.Frames("click Reload all mods", ""));
            }
        }

        [Fact]
        public void RebuildingTheConfigurationTakesInAComponentAddedInTheEditor()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow");
                game.Boot();

                game.Frames("click Sparrow", "click Textures", "click Add a new component", "type " + NameLabel + " = Stone");
                // A component added in the editor stays out of Configured.i until "Rebuild the
                // configuration" is clicked.
                Assert.DoesNotContain(Configured.i.Get<Textures>().Components, t => t.ComponentId.Name == "Stone");
                game.Frames("click Rebuild the configuration");
                Assert.Contains(Configured.i.Get<Textures>().Components, t => t.ComponentId.Name == "Stone");
            }
        }

        [Fact]
        public void TheGuideStageEditorSetsTheStagesHeaderAndContent()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                var stage = new GuideElement("Keel");
                // The index 1 passed here is the step number shown in the window title asserted
                // below.
                var ui = new GuideStageUi(stage, 1);
                ui.ActivateGui(GuiActivateType.Stack);

                List<string> drawn = game.Frames("type Header = Lay the keel", "type Content = Place the beams along the middle");
                Assert.Equal("Lay the keel", stage.Name.ScrapableEnglish);
                Assert.Equal("Place the beams along the middle", stage.Description.ScrapableEnglish);
                Assert.Contains("window: Stage description of step 1", drawn);
                // The stage editor draws on its own, without the main editor's Options area.
                Assert.DoesNotContain("area: Options", drawn);
            }
        }

        [Fact]
        public void TheCloseButtonAndExitThisMenuCloseTheEditor()
        {
            using (var game = new TestGame())
            {
                game.Boot();

                // Close hides the main menu and stops its Options area from being drawn.
                game.Frames("click Close");
                Assert.False(ModdingGui.Instance.MenuActive);
                Assert.DoesNotContain("area: Options", game.Frames(""));
                // closing beeps: a clip of sound, not silence
                var source = (AudioSource)typeof(GUISoundManager).GetField("_source", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(GUISoundManager.GetSingleton());
                var samples = new float[source.clip.samples];
                source.clip.GetData(samples, 0);
                Assert.Equal("Beep", source.clip.name);
                // The clip's loudest sample must be 0.5 to three decimal places, so it is not
                // silence.
                Assert.Equal(0.5f, samples.Max(), 3);

                // The menu is reopened so that its other way out, "Exit this menu", can be tested
                // too.
                ModdingGui.Instance.ActivateGui();
                game.Frames("click Exit this menu");
                Assert.False(ModdingGui.Instance.MenuActive);
                Assert.DoesNotContain("area: Options", game.Frames(""));
            }
        }

        [Fact]
        public void RestartingTheGameAsksFirst()
        {
            using (var game = new TestGame())
            {
                game.Boot();

                // The first click only opens a confirmation area; Cancel closes it without asking
                // for a restart.
                Assert.Contains("area: Game restart", game.Frames("click Restart game"));
                game.Frames("click Cancel");
                Assert.False(GameFrame.RestartRequested);

                // The second "Restart game" is the confirmation area's own button with the same
                // text.
                game.Frames("click Restart game", "click Restart game");
                Assert.True(GameFrame.RestartRequested);
            }
        }

        /// <summary>
        /// Adds a new texture to the mod's Textures type and names it; the cast gives callers the
        /// TextureDefinition to set references on.
        /// </summary>
        private static TextureDefinition AddTexture(IModification mod, string name)
        {
            IModComponent texture = mod.TypeDictionary.Get<Textures>().AddNew();
            texture.ComponentId.Name = name;
            return (TextureDefinition)texture;
        }

        private static List<TextureDefinition> Textures(IModification mod)
        {
            return mod.TypeDictionary.Get<Textures>().Components;
        }
    }
}
