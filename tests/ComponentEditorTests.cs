/*
 * Tests that each mod component editor, driven frame by frame through scripted clicks and typing,
 * writes its edits back into the loaded component. Each test boots a TestGame and saves a mod
 * named "Sparrow" whose components are made through the mod's collections and named by the Name
 * helper. Where needed, it writes asset files into the mod folder and boots again. The components
 * are fetched from Configured.i only after that second boot, so the instances asserted on are the
 * ones the editor later changes. game.Frames plays its steps in order and returns the lines drawn,
 * which some tests search for boxes and labels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SeltaVel.Core.Enumerations;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.Types.BuildGuides;
using UnityEngine;
using Xunit;
using static SeltaVel.Modding.Tests.TestData;

namespace SeltaVel.Modding.Tests
{
    // Each component editor driven frame by frame as the start does: the edits must reach the component's fields.
    public class ComponentEditorTests
    {
        /// <summary>
        /// The texture is saved with a Resources source, so ending with File shows the editor
        /// changed the source and did not just keep the saved value.
        /// </summary>
        [Fact]
        public void TextureEditorTakesSourceFileNameAndHashTagAndFlushLoadsTheImage()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // Naming through Name casts the new component to TextureDefinition so the lambda
                // can set its Source before saving.
                game.SaveNewMod("Sparrow", mod => Name(mod.Textures.AddNew(), "Chart", (TextureDefinition t) => t.Source = ModSource.Resources));
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "chart.png", Png(3, 2));
                game.Boot();
                TextureDefinition chart = Configured.i.Textures.Components.Single();

                // The two source clicks come after the file name and hash tag, and Flush comes
                // last, so the flush loads chart.png from the mod folder as a file.
                game.Frames("click Sparrow", "click Textures", "click Chart", "type Filename&Extension or Url = chart.png", "type HashTag = MapOfNeter",
                    "click Unity internal Resources folder", "click File", "click Flush");
                // An empty step draws one more frame with no input, so the returned lines show the
                // editor's state after the flush.
                List<string> frame = game.Frames("");

                Assert.Equal("chart.png", chart.FilenameOrUrl);
                Assert.Equal(ModSource.File, chart.Source);
                // The tag was typed as "MapOfNeter" and matches the lowercase "mapofneter", so
                // HashTagMatches does not depend on case here.
                Assert.True(chart.HashTagMatches("mapofneter"));
                // Width 3 and height 2 are the sizes passed to Png(3, 2), which proves the flushed
                // texture is the image written to disk.
                Assert.Equal(3, chart.Texture.GetTexture().width);
                Assert.Equal(2, chart.Texture.GetTexture().height);
                Assert.Contains("box: Texture", frame);
            }
        }

        /// <summary>
        /// The material refers to a texture and a mesh by Guid, so all three are saved together and
        /// looked up after the second boot.
        /// </summary>
        [Fact]
        public void MaterialEditorTakesTextureGuidScalarsShaderAndColourAndPreviewsTheMaterialMadeOfThem()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    Name(mod.Textures.AddNew(), "Chart", (TextureDefinition t) => t.FilenameOrUrl = "chart.png");
                    Name(mod.Meshes.AddNew(), "Hull", (MeshDefinition m) => m.FilenameOrUrl = "hull.obj");
                    // The empty lambda leaves the material at its defaults, so every checked field
                    // is set by the editor steps below.
                    Name(mod.Materials.AddNew(), "Steel", (MaterialDefinition m) => { });
                });
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "chart.png", Png(3, 2));
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "hull.obj", Triangle);
                game.Boot();
                TextureDefinition chart = Configured.i.Textures.Components.Single();
                MeshDefinition hull = Configured.i.Meshes.Components.Single();
                MaterialDefinition steel = Configured.i.Materials.Components.Single();

                // The texture and preview mesh are entered by typing their Guid text. "#FFFFFF"
                // opens the colour whose Green channel is then typed and confirmed with OK.
                // Preview comes last so the material is built from every earlier edit.
                game.Frames("click Sparrow", "click Materials", "click Steel", "type Color map texture ID = " + chart.ComponentId.Guid,
                    "type Occlusion Scalar = 0.3", "click +", "click Select", "click Glass shader",
                    "click #FFFFFF", "type Green = 0.5", "click OK", "type Preview mesh reference = " + hull.ComponentId.Guid, "click Preview");

                // the pasted Guid is linked to the registered texture, "+" steps the first scalar (height)
                Assert.Equal(chart.ComponentId.Guid, steel.ColorTextureReference.Reference.Guid);
                Assert.Equal("Chart", steel.ColorTextureReference.Reference.Name);
                Assert.Equal(0.3f, steel.OcculsionScalar);
                // The stepped height scalar is compared to four decimal places, because a float
                // reached by stepping may not equal 0.51 exactly.
                Assert.Equal(0.51f, steel.HeightScalar, 4);
                Assert.Equal(ShaderType.Glass, steel.ShaderType);
                // Only green changed from the white picked at "#FFFFFF", giving (1, 0.5, 1, 1).
                Assert.Equal(new Color(1f, 0.5f, 1f, 1f), steel.HighlightColor);
                Assert.Equal("Hull", steel.PreviewMeshReference.Reference.Name);
                // The preview's material is read back to check that the fields reached the shader,
                // texture slot, colour and occlusion properties.
                Material previewed = steel.Material;
                Assert.Equal("SeltaVel/Glass", previewed.shader.name);
                // Assert.Same shows that the material uses the texture object held by the Chart
                // definition, not a copy.
                Assert.Same(chart.Texture.GetTexture(), previewed.GetTexture("_MainTex"));
                Assert.Equal(0.5f, previewed.GetColor("_Color").g);
                Assert.Equal(0.3f, previewed.GetFloat("_OcclusionStrength"));
            }
        }

        /// <summary>
        /// The Triangle asset is written after the first save, so the mesh is only read when Reload
        /// is clicked with the typed file name and scale.
        /// </summary>
        [Fact]
        public void MeshEditorReimportsAtTheTypedScaleShowsTheVertexCountAndPreviewsTheReimportedMesh()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod => Name(mod.Meshes.AddNew(), "Hull", (MeshDefinition m) => { }));
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "hull.obj", Triangle);
                game.Boot();
                MeshDefinition hull = Configured.i.Meshes.Components.Single();

                // The trailing empty step draws the frame after Reload, which is where the vertex
                // count box appears.
                List<string> frame = game.Frames("click Sparrow", "click Meshes", "click Hull", "type Mesh filename = hull.obj",
                    "type Y (up down) import scale factor = 3", "click Reload", "");

                Assert.Equal("hull.obj", hull.FilenameOrUrl);
                Assert.Equal(3f, hull.YImportScaleFactor);
                Assert.Contains("box: Vertex count: 3", frame);
                // A highest vertex y of 3 shows that the Y import factor typed before Reload was
                // applied to the stored mesh.
                Assert.Equal(3f, hull.SafeMesh.GetMesh().vertices.Max(v => v.y));

                game.Frames("click Preview this mesh");
                // The preview goes through the ObjViewer singleton, so the mesh checked is the one
                // on its target's MeshFilter.
                Mesh shown = SeltaVel.Ui.ObjViewer.ObjViewer.GetSingleton().Target.GetComponent<MeshFilter>().mesh;
                Assert.Equal(3f, shown.vertices.Max(v => v.y));
            }
        }

        /// <summary>
        /// The clip and the collection are linked only through the Guid typed in the editor; the
        /// mod does not link them when it is saved.
        /// </summary>
        [Fact]
        public void AudioClipEditorLoadsTheClipIntoThePastedCollectionAndClampsTheRestartTime()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    Name(mod.AudioClips.AddNew(), "Bang", (AudioClipDefinition a) => { });
                    Name(mod.AudioCollections.AddNew(), "Explosions", (AudioCollectionDefinition c) => { });
                });
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "bang.wav", Wav(8000, 4000));
                game.Boot();
                AudioClipDefinition bang = Configured.i.AudioClips.Components.Single();
                AudioCollectionDefinition explosions = Configured.i.AudioCollections.Components.Single();

                // a clip not loaded yet is not played, and the editor draws on
                Assert.Contains("label: Time before restart allowed [s]",
                    game.Frames("click Sparrow", "click Audio", "click Add a new component", "click Test the sound"));

                // The restart time of 90 is typed before the reload, and the frame drawn after it
                // is where the clamped value and clip duration are read.
                game.Frames("click Bang", "type Filename&Extension or Url = bang.wav",
                    "type Audio Collection Reference = " + explosions.ComponentId.Guid, "click The sound is 3D", "type HashTag = Bang",
                    "type Time before restart allowed [s] = 90", "click Reload the sound from disk", "");

                Assert.Equal("bang.wav", bang.FilenameOrUrl);
                Assert.Equal("Explosions", bang.AudioCollectionReference.Reference.Name);
                // After the click on "The sound is 3D" the flag reads false.
                Assert.False(bang.ThreeDSound);
                Assert.True(bang.HashTagMatches("bang"));
                // The typed 90 is stored as 60, so the restart time is clamped to 60 seconds.
                Assert.Equal(60f, bang.TimeBeforeRestartCanBePerformed);
                // The duration of 0.5 comes from the Wav(8000, 4000) asset loaded by the reload.
                Assert.Equal(0.5f, bang.ClipDuration);
                // Linking the clip to the collection also registers it in the collection's
                // AudioClips, which holds just this one clip.
                Assert.Equal(new[] { bang }, explosions.AudioClips);
            }
        }

        [Fact]
        public void HelpPageEditorDeletesAndInsertsContentAndEditsItsHeader()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // a new page holds a super header ("Just a header") and a header with its paragraph
                game.SaveNewMod("Sparrow", mod => Name(mod.HelpPages.AddNew(), "Engines", (HelpPageDefinition p) => { }));
                game.Boot();
                HelpPageDefinition page = Configured.i.HelpPages.Components.Single();

                // Deleting the first content removes the super header. Inserting before the
                // remaining header adds an empty entry at index 0, which then takes the header
                // "Intro".
                game.Frames("click Sparrow", "click Help pages", "click Engines", "type Category = Propulsion",
                    "click Delete this one", "click Insert new content before this one", "type Super Header 0 = Intro");

                Assert.Equal("Propulsion", page.Category);
                // The inserted entry comes first and the untouched header keeps its text, so the
                // order is Intro, then the original topic.
                Assert.Equal(new[] { "Intro", "Topic with a..." }, page.Contents.Select(c => c.Header.ScrapableEnglish));
                // The inserted entry has an empty paragraph, and the remaining header keeps its
                // paragraph.
                Assert.Equal(new[] { "", "Paragraph of text" }, page.Contents.Select(c => c.Paragraph.ScrapableEnglish));
            }
        }

        [Fact]
        public void SmallEditorsWriteTipsConnectionTypesUiElementBundleNameAndAuthors()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    Name(mod.TipsOfTheDay.AddNew(), "Hints", (TipOfTheDayDefinition t) => { });
                    Name(mod.ItemGroups.AddNew(), "Pipes", (ItemGroupDefinition g) => { });
                    Name(mod.UiElements.AddNew(), "Eye", (UiElementDefinition u) => { });
                    Name(mod.AssetBundles.AddNew(), "Turrets", (AssetBundleDefinition b) => { });
                });
                game.Boot();
                IModification sparrow = game.Mod("Sparrow");

                // The authors are typed on the mod page itself, before any component list is
                // opened. Each later group opens one list and one component, then edits it.
                game.Frames("click Sparrow", "type Authors:  = Ann and Bob",
                    "click Tips of the day", "click Hints", "click Add a new tip", "type Tip = Brace for ramming",
                    "click Item groups", "click Pipes", "type 3 = Fuel",
                    "click UI Elements", "click Eye", "type Short code = eye", "click Unity internal Resources folder", "click File", "click Is EYE?",
                    "click Asset bundles", "click Turrets", "type Bundle file name (no extension) = turrets");

                Assert.Equal("Ann and Bob", sparrow.Header.Authors);
                Assert.Equal(new[] { "Brace for ramming" }, Configured.i.TipsOfTheDay.Components.Single().Tips.Tips.Select(t => t.ScrapableEnglish));
                // Typing into the field labelled "3" writes slot 3 of ConnectionTypeNames.
                Assert.Equal("Fuel", Configured.i.ItemGroups.Components.Single().ConnectionTypeNames[3]);
                UiElementDefinition eye = Configured.i.UiElements.Components.Single();
                Assert.Equal("eye", eye.ShortCode);
                Assert.Equal(ModSource.File, eye.Source);
                // The single "Is EYE?" click leaves both IsEye and IsPartOfAFace true.
                Assert.True(eye.IsEye && eye.IsPartOfAFace);
                Assert.Equal("turrets", Configured.i.AssetBundles.Components.Single().AssetFileName);
            }
        }

        [Fact]
        public void ReplacementEditorTakesBothGuidsAndTheRebuiltConfigurationUsesTheReplacement()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    Name(mod.Textures.AddNew(), "Old", (TextureDefinition t) => t.FilenameOrUrl = "old.png");
                    Name(mod.Textures.AddNew(), "New", (TextureDefinition t) => t.FilenameOrUrl = "new.png");
                    // TextureReplaces has no named property on the mod, so its collection is
                    // reached through the generic Get.
                    Name(mod.Get<TextureReplaces>().AddNew(), "Repaint", (TextureReplaceDefinition r) => { });
                });
                game.Boot();
                Guid old = Configured.i.Textures.Components.Single(t => t.ComponentId.Name == "Old").ComponentId.Guid;
                Guid replacement = Configured.i.Textures.Components.Single(t => t.ComponentId.Name == "New").ComponentId.Guid;
                TextureReplaceDefinition repaint = Configured.i.Get<TextureReplaces>().Components.Single();

                // Both Guids are typed before the rebuild, so the rebuilt configuration sees the
                // finished replacement.
                game.Frames("click Sparrow", "click Texture replacements", "click Repaint", "type Texture to replace = " + old,
                    "type Texture to replace it with = " + replacement, "click Rebuild the configuration");

                Assert.Equal("Old", repaint.GuidToReplace.Reference.Name);
                Assert.Equal(replacement, repaint.GuidToReplaceWith.Reference.Guid);
                // After the rebuild, looking up the old Guid yields a definition with the new
                // texture's file name, so the replacement takes over the old texture's entry.
                Assert.Equal("new.png", Configured.i.Textures.Find(old).FilenameOrUrl);
            }
        }

        [Fact]
        public void BuildGuideEditorInsertsAStepPlacesARotatedBlockAndPastesTheCapturedGuide()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // The guide starts with a single step named "Hull" and no blocks.
                game.SaveNewMod("Sparrow", mod => Name(mod.BuildGuides.AddNew(), "Boat", (BuildGuideDefinition g) => g.GuideStages.Add(new GuideElement("Hull"))));
                game.Boot();
                BuildGuideDefinition boat = Configured.i.BuildGuides.Components.Single();
                // The guide's own Guid is what gets typed as the block reference below.
                Guid block = boat.ComponentId.Guid;

                // Inserting copies the last step and places the copy at index 0, which then takes
                // the title "Keel". The step editor is opened on that copy. Forwards then
                // Backwards turns the added block before Close.
                game.Frames("click Sparrow", "click Build Guides", "click Boat", "click Insert a new step here- copy the last step", "type Step 0 title:  = Keel",
                    "click Open the editor for this step (which currently contains 0 blocks)", "click Add new block",
                    "type Block Reference = " + block, "click Forwards", "click Backwards", "click Close");

                // the copy went in before the step it copies and is a step of its own
                Assert.Equal(new[] { "Keel", "Hull" }, boat.GuideStages.Select(s => s.Name.ScrapableEnglish));
                GuideElement.GE placed = boat.GuideStages[0].BlocksToPlace.Single();
                Assert.Equal(block, placed.ItemReference.Reference.Guid);
                // The Forwards and Backwards clicks leave the block turned 180 degrees about the
                // vertical axis.
                Assert.Equal(Quaternion.Euler(0f, 180f, 0f), placed.LocalRotation);
                // The original Hull step stays empty, so adding a block to the copy did not touch
                // the step it was copied from.
                Assert.Empty(boat.GuideStages[1].BlocksToPlace);

                var captured = new GuideElement("Captured");
                // A stage is put straight into the shared capturer, standing in for a captured
                // guide.
                Configured.i.BuildGuides.Capturer.GuideStages.Add(captured);
                game.Frames("click Paste in captured guide");

                // Pasting replaces every existing step with the captured ones and keeps the same
                // GuideElement instance.
                Assert.Equal(new[] { captured }, boat.GuideStages);
                // Pasting also empties the capturer, so the captured stages move into the guide
                // and are not shared with it.
                Assert.Empty(Configured.i.BuildGuides.Capturer.GuideStages);
            }
        }

        // Names a component just added to a mod and lets the test fill it.
        private static void Name<T>(IModComponent component, string name, Action<T> fill)
        {
            // The name is set before the fill runs, so a fill lambda sees the component already
            // named.
            component.ComponentId.Name = name;
            // The cast throws if T does not match the component's type.
            fill((T)component);
        }
    }
}
