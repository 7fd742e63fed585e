/*
 * Tests drag presets, drag under rotation, directional choice sets, and shapes and shell models
 * read from object descriptions. They also test the mesh editor's file name warning and how saved
 * component files are named. The drag and direction tests build their objects directly, with no
 * game. The rest boot a TestGame, save a "Sparrow" mod and boot again so the loaded state can be
 * checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Types;
using SeltaVel.Modding.Types;
using UnityEngine;
using Xunit;
using static SeltaVel.Modding.Tests.TestData;

namespace SeltaVel.Modding.Tests
{
    public class DragAndHelpersTests
    {
        [Fact]
        public void DownSlopeDragModelIsRoundedAndDescribedAndAMissingPresetLeavesTheDragAtOne()
        {
            // DownSlope3m: top min(1, 0.4 * 3) = 1, front 0.4 * 0.33 = 0.132; clear above and three ahead
            var drag = new ItemDefinitionDrag();
            // SetDragModel fills the drag factors, the drag stopper flag and the clearance
            // positions from the preset of the given geometry.
            drag.SetDragModel(BlockGeometry.DownSlope3m);
            Assert.Equal(BlockGeometry.DownSlope3m, drag.Geometry);
            Assert.True(drag.DragStopper);
            Assert.Equal(1f, drag.DragFactorPos.x);
            Assert.Equal(1f, drag.DragFactorPos.y);
            Assert.Equal(0.132f, drag.DragFactorPos.z);
            // DownSlope3m reduces only the positive factors, so the negative side stays at one.
            Assert.Equal(Vector3.one, drag.DragFactorNeg);
            Assert.Equal(new[] { Vector3i.up, new Vector3i(0, 0, 3) }, drag.DragClearancePositions);
            // Only factors below one appear, rounded here to 0.132. Each clearance is named by
            // direction: (0, 1, 0) as up and (0, 0, 3) as forwards.
            Assert.Equal("\nDrag reduced to:\n<b>0.132</b> front \nClearance needed:\n<b>up</b> <b>forwards</b> ",
                drag.GetDragDescription());

            // the flat 1m plate drags across its face (y) as the other flat plates do; its preset replaces the clearances
            drag.SetDragModel(BlockGeometry.Plate_FlatPlate1m);
            // The flat plate keeps full drag on y, its face, both ways and none on x or z,
            // replacing the slope's values on the same object.
            Assert.Equal((new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f)), (drag.DragFactorPos, drag.DragFactorNeg));
            Assert.Empty(drag.DragClearancePositions);

            // a custom geometry has no preset: an error is logged and the drag stays at one, with no clearance
            TextWriter stderr = Console.Error;
            // Console.Error is swapped for a StringWriter so the logged error can be read back.
            var log = new StringWriter();
            var custom = new ItemDefinitionDrag();
            try
            {
                Console.SetError(log);
                custom.SetDragModel(BlockGeometry.Custom);
            }
            finally
            {
                // Restoring stderr in finally keeps the redirect from outliving the test if
                // SetDragModel throws.
                Console.SetError(stderr);
            }
            Assert.Contains("Did not find drag presets for Custom", log.ToString());
            Assert.Equal(Vector3.one, custom.DragFactorPos);
            Assert.Equal(Vector3.one, custom.DragFactorNeg);
            Assert.Empty(custom.DragClearancePositions);
            // With no factor reduced and no clearance, the description is empty.
            Assert.Equal("", custom.GetDragDescription());
        }

        [Fact]
        public void CalcDragOfABlockTurnedAQuarterAboutTheVertical()
        {
            // Every factor differs, so each result identifies which face and sign it came from.
            var pos = new Vector3(0.2f, 0.5f, 0.8f);
            var neg = new Vector3(0.3f, 0.6f, 0.9f);
            Quaternion turned = Quaternion.Euler(0f, 90f, 0f);

            // the factors turn with the block: (x, y, z) becomes (z, y, -x); port is the negative x side, starboard the positive
            Assert.Equal(-0.2f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Forwards), 4);
            Assert.Equal(-0.3f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Aftwards), 4);
            // Port reads neg.z = 0.9 and starboard pos.z = 0.8, because the turned block's forward
            // points to the vehicle's starboard.
            Assert.Equal(0.9f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Port), 4);
            Assert.Equal(0.8f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Starboard), 4);
            // Up and down are unchanged by a turn about the vertical, giving pos.y and neg.y.
            Assert.Equal(0.5f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Up), 4);
            Assert.Equal(0.6f, BlockDragModels.CalcDrag(pos, neg, turned, enumDirections.Down), 4);

            // the vehicle's forward is the block's left (negative x), its right the block's forward, its down the block's down
            Assert.Equal(0.3f, BlockDragModels.CalcDrag(pos, neg, turned, Vector3.forward), 4);
            // A diagonal direction adds one factor per nonzero axis: forward 0.3, down 0.6 and
            // right 0.8 sum to 1.7.
            Assert.Equal(0.3f + 0.6f + 0.8f, BlockDragModels.CalcDrag(pos, neg, turned, new Vector3(1f, -1f, 1f)), 4);
        }

        [Fact]
        public void DirectionalChoicesSetCheckUniteAndCopy()
        {
            var choices = new DirectionalChoices { Forwards = true };
            // Set adds Up, Backward and Left to the Forwards given in the initializer, and keeps
            // Forwards.
            choices.Set(Dirs.Up | Dirs.Backward | Dirs.Left);
            Assert.True(choices.Check(Vector3i.up));
            Assert.True(choices.Check(Vector3i.back));
            Assert.True(choices.Check(Vector3i.left));
            Assert.True(choices.Check(Vector3i.forward));
            Assert.False(choices.Check(Vector3i.down));
            Assert.False(choices.Check(Vector3i.right));
            // Only unit directions pass Check, so (0, 2, 0) is refused even though up is chosen.
            Assert.False(choices.Check(new Vector3i(0, 2, 0)));

            // The copy is taken before the unions, so the checks below show it is not changed by
            // them.
            DirectionalChoices copy = choices.Copy();
            // Union with null leaves the set as it was and does not throw.
            choices.Union(null);
            choices.Union(new DirectionalChoices { Right = true, Down = true });
            // Adding Right and Down to the four chosen ones covers all six directions, so IsAll is
            // true.
            Assert.True(choices.IsAll);
            Assert.False(copy.Check(Vector3i.right));
            Assert.False(copy.Check(Vector3i.down));
            Assert.True(copy.Check(Vector3i.up) && copy.Check(Vector3i.back) && copy.Check(Vector3i.left) && copy.Check(Vector3i.forward));
        }

        [Fact]
        public void ButtonShapesAndShellModelsAreReadFromObjectDescriptionsAndBadOnesRefused()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    var mesh = (MeshDefinition)mod.Meshes.AddNew();
                    var material = (MaterialDefinition)mod.Materials.AddNew();
                    // Each object gets a name and a description carrying the tags. The mesh and
                    // material are set only when requested, so refusals by missing parts can be
                    // tested.
                    void Add(string name, string description, bool hasMesh, bool hasMaterial)
                    {
                        var objectDef = (ObjectDefinition)mod.Objects.AddNew();
                        objectDef.ComponentId.Name = name;
                        objectDef.Description.ScrapableEnglish = description;
                        if (hasMesh)
                        {
                            objectDef.MeshReference.Reference = mesh.ComponentId;
                        }
                        if (hasMaterial)
                        {
                            objectDef.MaterialReference.Reference = material.ComponentId;
                        }
                    }
                    // Arrow carries both tags with valid ids and is the one expected to register
                    // for ids 3 and 12.
                    Add("Arrow", "An arrow [ShapeButton 3] [CustomShellModel 12]", true, true);
                    // Copy repeats Arrow's ids 3 and 12 and does not register under them; Arrow,
                    // added first, keeps both.
                    Add("Copy", "[ShapeButton 3] [CustomShellModel 12]", true, true);
                    // The negative ids -2 are refused for both the button and the shell.
                    Add("Low", "[ShapeButton -2] [CustomShellModel -2]", true, true);
                    // Nine's 9 is accepted as a button but refused as a shell, which needs an id
                    // of at least 10.
                    Add("Nine", "[ShapeButton 9] [CustomShellModel 9]", true, true);
                    // NoMaterial is refused as a button but accepted as shell 15.
                    Add("NoMaterial", "[ShapeButton 5] [CustomShellModel 15]", true, false);
                    // NoMesh is refused for both the button and the shell.
                    Add("NoMesh", "[ShapeButton 4] [CustomShellModel 14]", false, true);
                    Add("Plain", "No id here", true, true);
                });
                // the inits that earlier boots left on the thread pool run before this boot starts its own; building the
                // configuration flushes the meshes, which runs both inits on the thread pool
                Assert.True(SpinWait.SpinUntil(() => ThreadPool.PendingWorkItemCount == 0, 5000));
                game.Boot();
                // Registration finishes on the thread pool after Boot returns, so the test polls
                // until both counts reach two, again within 5000 ms.
                Assert.True(SpinWait.SpinUntil(() => ButtonShape.AllButtonShapesItems.Count == 2 && CustomShellModel.NbCustomShellModels == 2, 5000));

                Assert.Equal(new[] { 3, 9 }, ButtonShape.AllButtonShapes.Select(s => s.Id));
                Assert.Equal(new[] { "Arrow", "Nine" }, ButtonShape.AllButtonShapesItems.Select(i => i.Name));
                // The items carry the shape id as ObjectForAction, in the same order as the
                // shapes.
                Assert.Equal(new[] { 3, 9 }, ButtonShape.AllButtonShapesItems.Select(i => i.ObjectForAction));
                ButtonShape arrow = ButtonShape.GetShape(3);
                Assert.Equal("Arrow", arrow.Name);
                Assert.Same(Configured.i.Meshes.Components.Single(), arrow.MeshDef);
                Assert.Same(Configured.i.Materials.Components.Single(), arrow.MaterialDef);
                // A shape can be found both by id and by its object definition, and both lookups
                // return the same instance.
                Assert.Same(arrow, ButtonShape.GetShape(arrow.ObjectDef));

                // shells need an id of at least 10 and a mesh; a missing material is allowed
                Assert.Equal(new[] { 12, 15 }, CustomShellModel.AllCustomShellModelsPerId.Keys.OrderBy(k => k));
                Assert.Equal("Arrow", CustomShellModel.GetCustomShellModel(12).Name);
                Assert.Same(arrow.MaterialDef, CustomShellModel.GetCustomShellModel(12).MaterialDef);
                Assert.Equal("NoMaterial", CustomShellModel.GetCustomShellModel(15).Name);
                Assert.Same(arrow.MeshDef, CustomShellModel.GetCustomShellModel(15).MeshDef);
                Assert.Null(CustomShellModel.GetCustomShellModel(15).MaterialDef);
            }
        }

        [Fact]
        public void MeshEditorWarnsWhenTheFileNameDiffersFromTheDiskOnlyInCaseOrIsMissing()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    var hull = (MeshDefinition)mod.Meshes.AddNew();
                    hull.ComponentId.Name = "Hull";
                    hull.FilenameOrUrl = "Hull.OBJ";
                });
                // The file on disk is lowercase while the definition names "Hull.OBJ", so only
                // case differs.
                WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "hull.obj", "v 0 0 0\n");
                game.Boot();

                // The \\n is a literal backslash followed by n in the box text. The second
                // sentence suggests the file on disk that matches apart from case.
                const string warning = "box: <color=red>Filename incorrect or file missing (filenames are case sensitive).</color>\\n"
                    + "Is \"<color=green>hull.obj</color>\" the correct filename?";
                Assert.Contains(warning, game.Frames("click Sparrow", "click Meshes", "click Hull"));
                game.Frames("type Mesh filename = hull.obj");
                // After the exact name is typed, the frame with no input shows no warning.
                Assert.DoesNotContain(game.Frames(""), line => line.Contains("Filename incorrect"));
                game.Frames("type Mesh filename = keel.obj");
                // For keel.obj no file matches even apart from case, so the warning has no
                // suggested name.
                Assert.Contains("box: <color=red>Filename incorrect or file missing (filenames are case sensitive).</color>", game.Frames(""));
            }
        }

        [Fact]
        public void SavedComponentFileNameIsCutToFortyCharactersAndCleaned()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // The name holds < > : " / | ? * and is longer than forty characters.
                const string name = "Rust <old>: \"red/brown\" | grey? * and a long tail";
                // The Guid is captured inside the save lambda so the expected file name can be
                // built from it.
                Guid guid = Guid.Empty;
                game.SaveNewMod("Sparrow", mod =>
                {
                    IModComponent rust = mod.Textures.AddNew();
                    rust.ComponentId.Name = name;
                    guid = rust.ComponentId.Guid;
                });

                string file = Path.GetFileName(Directory.GetFiles(Path.Combine(game.ModsDir, "Sparrow", "Textures")).Single());
                // The name is cut to its first 40 characters, "Rust <old>: \"red/brown\" | grey? *
                // and a ", before the forbidden characters are removed. That leaves "Rust old
                // redbrown  grey  and a ", which is followed by "_", the first seven characters of
                // the Guid and ".texture".
                Assert.Equal("Rust old redbrown  grey  and a _" + guid.ToString().Substring(0, 7) + ".texture", file);
                game.Boot();
                // After a reboot, the loaded component keeps the full original name, so the name
                // does not come from the cut file name.
                Assert.Equal(name, ((Modification)game.Mod("Sparrow")).Textures.Components.Single().ComponentId.Name);
            }
        }
    }
}
