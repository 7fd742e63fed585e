/*
 * Covers the unused-asset clean-up prompt, the 3D previewers and several small embedded editors.
 * Tests with a booted TestGame drive the whole editor through game.Frames. The drag, sub-object,
 * sound and direction editors are drawn directly through Frame instead, which queues clicks and
 * typing and runs one engine frame over one editor's GUI method. Previewer tests check the object
 * handed to the ObjViewer singleton's Target, and that closing the previewer destroys it. Sketch
 * is a minimal IItemToDisplay that keeps the GameObject it builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SeltaVel.Core.Types;
using SeltaVel.Effects.SoundSystem;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.Types.Helpful;
using SeltaVel.Modding.Ui;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.ObjViewer;
using UnityEngine;
using Xunit;
using static SeltaVel.Modding.Tests.TestData;

namespace SeltaVel.Modding.Tests
{
    public class PreviewAndEmbeddedEditorTests
    {
        [Fact]
        public void DeleteUnusedAssetsOffersOnlyUnreferencedFilesAndDeletesOnlyConfirmedOnes()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    ((MeshDefinition)mod.Meshes.AddNew()).FilenameOrUrl = "hull.obj";
                    ((TextureDefinition)mod.Textures.AddNew()).FilenameOrUrl = "paint.PNG";
                });
                // Of these files, hull.obj is referenced and Paint.png matches "paint.PNG" only
                // when case is ignored. hull.obj.meta belongs to a used asset, and old.png and
                // spare.wav are referenced by nothing. Only the last two may be offered.
                string assets = Directory.CreateDirectory(Path.Combine(game.ModsDir, "Sparrow", "Assets")).FullName;
                File.WriteAllText(Path.Combine(assets, "hull.obj"), Triangle);
                File.WriteAllText(Path.Combine(assets, "Paint.png"), "png");
                File.WriteAllText(Path.Combine(assets, "hull.obj.meta"), "meta");
                File.WriteAllText(Path.Combine(assets, "old.png"), "png");
                File.WriteAllText(Path.Combine(assets, "spare.wav"), "wav");
                game.Boot();

                // one confirmation a frame, in the order the folder lists the files: delete old.png, leave spare.wav alone
                List<string> frame = game.Frames("click Delete unused assets");
                // The first click only starts the prompts; nothing is deleted yet.
                Assert.True(File.Exists(Path.Combine(assets, "old.png")));
                var offered = new List<string>();
                // The loop answers whatever prompt a frame shows until none is left, so it does
                // not depend on the order the files are listed in.
                for (string title = Offered(frame); title != null; title = Offered(frame))
                {
                    offered.Add(title);
                    game.Frames(title == "area: Delete old.png" ? "click Delete" : "click Leave it alone");
                    frame = game.Frames("");
                }

                // Sorting makes the comparison independent of that listing order.
                Assert.Equal(new[] { "area: Delete old.png", "area: Delete spare.wav" }, offered.OrderBy(t => t));
                Assert.False(File.Exists(Path.Combine(assets, "old.png")));
                // Ordinal order puts the capitalised "Paint.png" before the lowercase names.
                Assert.Equal(new[] { "Paint.png", "hull.obj", "hull.obj.meta", "spare.wav" },
                    Directory.GetFiles(assets).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void PreviewersHandTheirObjectToTheViewerAndDestroyItWhenClosed()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    var hull = (MeshDefinition)mod.Meshes.AddNew();
                    var steel = (MaterialDefinition)mod.Materials.AddNew();
                    hull.ComponentId.Name = "Hull";
                    hull.FilenameOrUrl = "hull.obj";
                    hull.DefaultMaterialForDisplayReference.Reference = steel.ComponentId;
                    steel.ComponentId.Name = "Steel";
                    // Hull and Steel refer to each other: Steel previews on Hull, and Hull
                    // displays in Steel.
                    steel.PreviewMeshReference.Reference = hull.ComponentId;
                });
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "hull.obj", Triangle);
                game.Boot();
                ObjViewer viewer = ObjViewer.GetSingleton();
                MaterialDefinition steelShown = Configured.i.Materials.Components.Single(m => m.ComponentId.Name == "Steel");

                // the material previewer opens over the editor: the material on its preview mesh
                game.Frames("click Sparrow", "click Meshes", "click Hull", "click Reload", "click Materials", "click Steel", "click Preview");
                GameObject shown = viewer.Target.gameObject;
                // A vertex count of 3 shows that the previewed mesh is the triangle written as
                // hull.obj.
                Assert.Equal(3, shown.GetComponent<MeshFilter>().mesh.vertexCount);
                Assert.NotNull(steelShown.Material);
                // The preview uses the configured material instance itself, not a copy.
                Assert.Same(steelShown.Material, shown.GetComponent<MeshRenderer>().sharedMaterial);
                game.Frames("click Close", "");
                // Unity's == reports a destroyed object as null even though the C# reference is
                // still set, so the destruction is checked with == rather than Assert.Null.
                Assert.True(shown == null);
                Assert.Null(viewer.Target);

                // the mesh previewer opens beside the editor: the mesh in its default material, kept until its own Close
                game.Frames("click Meshes", "click Hull", "click Preview this mesh");
                shown = viewer.Target.gameObject;
                Assert.Equal(3, shown.GetComponent<MeshFilter>().mesh.vertexCount);
                Assert.Same(steelShown.Material, shown.GetComponent<MeshRenderer>().sharedMaterial);
                // Leaving the editor does not close the mesh previewer; its object stays the
                // viewer's target until the previewer's own Close.
                game.Frames("click Exit this menu", "");
                Assert.Same(shown.transform, viewer.Target);
                game.Frames("click Close", "");
                Assert.True(shown == null);
                Assert.Null(viewer.Target);

                // the item previewer shows what the item builds
                var item = new Sketch();
                // ItemPreviewer builds through BuildASimpleRender, which stores the result in
                // Built so that it can be compared and checked for destruction.
                new ItemPreviewer().ActivateGui(item, GuiActivateType.Stack);
                Assert.Same(item.Built.transform, viewer.Target);
                game.Frames("click Close", "");
                Assert.True(item.Built == null);
                Assert.Null(viewer.Target);
            }
        }

        [Fact]
        public void DragEditorSetsFactorsBlockersGeometryAndItsDefaultDrag()
        {
            var drag = new ItemDefinitionDrag();

            // All three inputs are taken in one frame. Each typed factor sets one axis and leaves
            // the other two at 1: "front" 0.25 becomes (1, 1, 0.25) in DragFactorPos, and "left"
            // 0.5 becomes (0.5, 1, 1) in DragFactorNeg.
            Frame(drag.GuiEntry, "click Drag blocker", "type Drag from front = 0.25", "type Drag from left = 0.5");
            Assert.False(drag.DragStopper);
            Assert.Equal(new Vector3(1f, 1f, 0.25f), drag.DragFactorPos);
            Assert.Equal(new Vector3(0.5f, 1f, 1f), drag.DragFactorNeg);

            // blockers are offered once a factor is changed; useless (zero) ones are removed
            Frame(drag.GuiEntry, "click Add new blocker");
            // Each step gets its own frame because the controls it uses are drawn only after the
            // previous step. Blocker 0 set Up 2 becomes (0, 2, 0), and the second blocker, still
            // zero, is removed.
            Frame(drag.GuiEntry, "type Blocker 0 Up Position = 2");
            Frame(drag.GuiEntry, "click Add new blocker");
            Frame(drag.GuiEntry, "click Remove useless blockers");
            Assert.Equal(new[] { new Vector3i(0, 2, 0) }, drag.DragClearancePositions);

            Frame(drag.GuiEntry, "click Single block");
            Frame(drag.GuiEntry, "click Down Slope 1m");
            Assert.Equal(BlockGeometry.DownSlope1m, drag.Geometry);
            // The default for DownSlope1m replaces everything set above: the stopper is turned on,
            // the factors are set and the blockers become up and forward.
            Frame(drag.GuiEntry, "click Apply default drag for the DownSlope1m Geometry profile");
            Assert.True(drag.DragStopper);
            Assert.Equal(new Vector3(1f, 0.4f, 0.4f), drag.DragFactorPos);
            Assert.Equal(Vector3.one, drag.DragFactorNeg);
            Assert.Equal(new[] { Vector3i.up, Vector3i.forward }, drag.DragClearancePositions);
        }

        [Fact]
        public void EmbeddedEditorsAddEditAndDeleteTheirEntries()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                IModComponent blade = null;
                IModComponent whirr = null;
                game.SaveNewMod("Sparrow", mod =>
                {
                    blade = mod.Objects.AddNew();
                    blade.ComponentId.Name = "Blade";
                    whirr = mod.AudioClips.AddNew();
                    whirr.ComponentId.Name = "Whirr";
                });
                game.Boot();

                var subObjects = new CollectionOfSubObjectReferences();
                Frame(subObjects.GuiEntry, "click View Sub Object Info", "click Add a new sub object reference");
                // Typing a Guid into the reference field resolves to the component with that id.
                // The colour click turns PaintWithBlock off, and Y 1.5 becomes the position (0,
                // 1.5, 0).
                Frame(subObjects.GuiEntry, "type Object Reference = " + blade.ComponentId.Guid, "click Color this SubObject with the color of the block",
                    "type Local Y (+Up -Down) = 1.5", "type Local Yaw (+Right -Left) = 90");
                SubObjectReference subObject = subObjects.SubObjects.Single();
                Assert.Equal("Blade", subObject.ObjectReference.Reference.Name);
                Assert.False(subObject.PaintWithBlock);
                Assert.Equal(new Vector3(0f, 1.5f, 0f), subObject.LocalPosition);
                // The yaw is read back through the rotation's Euler angles, so it is compared to
                // three decimal places.
                Assert.Equal(90f, subObject.LocalRotation.eulerAngles.y, 3);
                Frame(subObjects.GuiEntry, "click Delete this reference to a sub object!");
                Assert.Empty(subObjects.SubObjects);

                var sounds = new SoundClipReferencecCollection();
                Frame(sounds.GuiEntry, "click Show Associated Sounds", "click Add a new association to a sound");
                Frame(sounds.GuiEntry, "type AudioClip Reference = " + whirr.ComponentId.Guid, "type Volume = 0.4", "type Pitch = 30", "click Should hear");
                Frame(sounds.GuiEntry, "click Must hear");
                SoundClipReference sound = sounds.Sounds.Single();
                Assert.Equal("Whirr", sound.SoundReference.Reference.Name);
                Assert.Equal(0.4f, sound.Volume);
                // For a typed pitch of 30, the editor stores 10.
                Assert.Equal(10f, sound.Pitch);
                // The priority clicked last, Must hear, is the one kept.
                Assert.Equal(SoundPriority.MustHear, sound.Priority);
                Frame(sounds.GuiEntry, "click Delete this sound reference!");
                Assert.Empty(sounds.Sounds);

                var faces = new DirectionalChoices();
                Frame(() => faces.GuiEditor("Attach to {0}"), "click Up", "click Forwards", "click Back");
                // A second click on Forwards turns it off again, leaving only Up and Back set.
                Frame(() => faces.GuiEditor("Attach to {0}"), "click Forwards");
                Assert.True(faces.Up && faces.Back);
                Assert.False(faces.Down || faces.Right || faces.Left || faces.Forwards);
            }
        }

        // One engine frame drawing the editor, with inputs as the start takes them: "click <text>" or "type <label> = <text>".
        private static void Frame(Action editor, params string[] inputs)
        {
            foreach (string input in inputs)
            {
                if (input.StartsWith("click "))
                {
                    EngineFrame.QueueClick(input.Substring(6));
                }
                else
                {
                    // Cutting "type " and splitting at " = " separates the label from the text;
                    // every type input must contain " = ".
                    string[] labelAndText = input.Substring(5).Split(" = ");
                    EngineFrame.QueueTyping(labelAndText[0], labelAndText[1]);
                }
            }
            // All queued inputs are taken by this single frame.
            EngineFrame.RunFrame(editor);
        }

        private static string Offered(List<string> frame)
        {
            // Returns null when the frame shows no delete prompt; SingleOrDefault throws if a
            // frame shows more than one.
            return frame.SingleOrDefault(line => line.StartsWith("area: Delete "));
        }

        private sealed class Sketch : IItemToDisplay
        {
            public GameObject Built { get; private set; }

            public GameObject BuildASimpleRender()
            {
                return Built = new GameObject();
            }
        }
    }
}
