/*
 * Tests mod asset import end to end through TestGame. Each test boots once, saves a new mod whose
 * components are made with New, and writes the asset files into the mod's folder with WriteAsset.
 * It then boots again so the mod is read back from disk, and checks the loaded definitions held by
 * Configured.i. Meshes are parsed on worker threads, so mesh checks go through LoadedMesh, which
 * waits for the parsed result. Frames feeds input strings, one per frame, and returns the lines
 * drawn; an empty string lets a frame pass with no input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SeltaVel.Core.AssetReadWrite.Obj;
using SeltaVel.Core.Id;
using SeltaVel.Core.ImageFinder;
using SeltaVel.Core.Types;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Shapes;
using SeltaVel.Modding.Types;
using SeltaVel.Modding.UrlLoading;
using SeltaVel.PlayerProfiles;
using UnityEngine;
using Xunit;
using static SeltaVel.Modding.Tests.TestData;

namespace SeltaVel.Modding.Tests
{
    public class AssetImportTests
    {
        /// <summary>
        /// Fixed Guids for the core Cube and Slope meshes; the DownSlope1m preset is expected to
        /// resolve its mesh reference to DownSlopeGuid.
        /// </summary>
        private static readonly Guid CuboidGuid = new Guid("0351e648-f409-430d-b45f-ec58f7b1623f");
        private static readonly Guid DownSlopeGuid = new Guid("23876c97-1486-4b4b-8911-2e88b8584b5f");

        [Fact]
        public void ModMeshFlushesScaledAndOffsetAndReloadReadsTheFileAgain()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                // The lambda fills the new mod before it is saved; the Guid generated for the mesh
                // is read back from the saved mod.
                Guid guid = game.SaveNewMod("Shapes", mod =>
                {
                    var mesh = New<MeshDefinition, Meshes>(mod, "Tri");
                    mesh.FilenameOrUrl = "tri.obj";
                    mesh.XImportScaleFactor = 2f;
                    mesh.YOffset = 0.5f;
                }).Meshes.Components.Single().ComponentId.Guid;
                // The obj file goes into the folder the mod was saved to, and the second boot then
                // loads the mod with the file present.
                WriteAsset(Path.Combine(game.ModsDir, "Shapes"), "tri.obj", Triangle);
                game.Boot();

                // Only x is multiplied by XImportScaleFactor 2, and y is raised by YOffset 0.5;
                // for example, corner (0, 1, 0) becomes (0, 1.5, 0).
                MeshDefinition loaded = LoadedMesh(guid);
                Assert.Equal(new[] { new Vector3(0f, 0.5f, 0f), new Vector3(2f, 0.5f, 0f), new Vector3(0f, 1.5f, 0f) },
                    loaded.SafeMesh.GetMesh().vertices);
                // The Unity mesh takes the definition's name, not the file name.
                Assert.Equal("Tri", loaded.SafeMesh.GetMesh().name);

                // A single quad face replaces the triangle, giving four vertices.
                WriteAsset(Path.Combine(game.ModsDir, "Shapes"), "tri.obj", "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nf 1 2 3 4\n");
                // Reload is reached through the UI, by clicking the mod, then Meshes, then the Tri
                // component.
                List<string> drawn = game.Frames("click Shapes", "click Meshes", "click Tri", "click Reload");
                Assert.Contains("box: Vertex count: 4", drawn);
                // The definition found before the reload now holds the new mesh. Corner 3, "v 1 1
                // 0", becomes (1 × 2, 1 + 0.5, 0) = (2, 1.5, 0).
                Assert.Equal(new Vector3(2f, 1.5f, 0f), loaded.SafeMesh.GetMesh().vertices[2]);

                // more corners than 16-bit indices reach: the mesh takes 32-bit indices and keeps them all
                const int corners = 3 * 21846;
                // 3 × 21846 = 65538 corners, three more than the 65535 a 16-bit index mesh allows.
                // The 21846 faces use obj's 1-based indices: face i joins corners 3i+1, 3i+2 and
                // 3i+3.
                WriteAsset(Path.Combine(game.ModsDir, "Shapes"), "tri.obj", string.Concat(Enumerable.Range(0, corners).Select(i => $"v {i} 0 0\n"))
                    + string.Concat(Enumerable.Range(0, corners / 3).Select(i => $"f {3 * i + 1} {3 * i + 2} {3 * i + 3}\n")));
                // The count shown must be the full 65538. A mesh still on 16-bit indices would
                // refuse the vertex array.
                Assert.Contains("box: Vertex count: " + corners, game.Frames("click Reload"));
            }
        }

        [Fact]
        public void DragIsFullOnCubeFacesAndLowerOnSlopedFacesAndPresetsSetMeshSizeAndVolume()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Core", mod =>
                {
                    New<MeshDefinition, Meshes>(mod, "Cube", CuboidGuid).FilenameOrUrl = "cube.obj";
                    New<MeshDefinition, Meshes>(mod, "Slope", DownSlopeGuid).FilenameOrUrl = "slope.obj";
                });
                // The mod is moved under CoreModsDir, so the next boot loads it as a core mod; the
                // assets are then written to the new place.
                Directory.Move(Path.Combine(game.ModsDir, "Core"), Path.Combine(game.CoreModsDir, "Core"));
                const string corners = "v -.5 -.5 -.5\nv .5 -.5 -.5\nv .5 -.5 .5\nv -.5 -.5 .5\n";
                // A unit cube centred on the origin: eight corners and six quad faces.
                WriteAsset(Path.Combine(game.CoreModsDir, "Core"), "cube.obj", corners + "v -.5 .5 -.5\nv .5 .5 -.5\nv .5 .5 .5\nv -.5 .5 .5\n"
                    + "f 1 2 3 4\nf 5 6 7 8\nf 1 2 6 5\nf 4 3 7 8\nf 1 4 8 5\nf 2 3 7 6\n");
                // top edge at the back, sloping down to the front (+z)
                WriteAsset(Path.Combine(game.CoreModsDir, "Core"), "slope.obj", corners + "v -.5 .5 -.5\nv .5 .5 -.5\n"
                    + "f 1 2 3 4\nf 1 2 6 5\nf 5 6 3 4\nf 1 4 5\nf 2 3 6\n");
                // The slope keeps the four bottom corners and two top corners at the back (z =
                // -0.5). Its faces are the bottom, the back, the sloped quad from the top edge to
                // the front bottom edge, and two triangular sides.
                game.Boot();

                var measurement = new DragMeasurement();
                Assert.True(measurement.MeasureDrag(BlockGeometry.Cuboid1m, out MeshInfo cube));
                // Every face of a cube is flat and axis-aligned, so each of the six drag factors
                // is exactly 1.
                Assert.All(new[] { cube.Right, cube.Left, cube.Up, cube.Down, cube.Front, cube.Back }, f => Assert.Equal(1f, f.DragFactor));
                Assert.True(measurement.MeasureDrag(BlockGeometry.DownSlope1m, out MeshInfo slope));
                Assert.All(new[] { slope.Right, slope.Left, slope.Down, slope.Back }, f => Assert.Equal(1f, f.DragFactor));
                // Only the sloped face is seen from above and from the front, and it is tilted
                // 45°. The test expects about half drag there (0.45 to 0.55), with the other four
                // faces full.
                Assert.InRange(slope.Up.DragFactor, 0.45f, 0.55f);
                Assert.InRange(slope.Front.DragFactor, 0.45f, 0.55f);

                var reference = new ReferenceToComponentId();
                var drag = new ItemDefinitionDrag();
                // The preset fills the reference, the drag and the four out values together.
                new ShapePresets().ApplyPreset(BlockGeometry.DownSlope1m, reference, drag, out Vector3i sizePos, out Vector3i sizeNeg, out float volume, out string className);
                Assert.Equal(DownSlopeGuid, reference.Reference.Guid);
                // The 1 m slope has no extra size in either direction, half a cube's volume and no
                // class name.
                Assert.Equal((Vector3i.zero, Vector3i.zero, 0.5f, ""), (sizePos, sizeNeg, volume, className));
                // The preset's drag factors (1, 0.4, 0.4) are fixed values, not the measured 0.5.
                Assert.Equal((new Vector3(1f, 0.4f, 0.4f), BlockGeometry.DownSlope1m), (drag.DragFactorPos, drag.Geometry));

                // a plate has no mesh but a class, and clears the reference
                new ShapePresets().ApplyPreset(BlockGeometry.Plate_InvertedTriangleCorner3m, reference, drag, out sizePos, out sizeNeg, out volume, out className);
                Assert.False(reference.IsValidReference);
                // The plate reaches 2 along +z and has volume 1, with its own class name.
                Assert.Equal((new Vector3i(0, 0, 2), 1f, "InverseCorner3m"), (sizePos, volume, className));
            }
        }

        [Fact]
        public void MaterialCarriesItsTextureAndSimpleShadersReplaceMatDefWithNormalLit()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                MaterialDefinition material = null;
                game.SaveNewMod("Paint", mod =>
                {
                    var texture = New<TextureDefinition, Textures>(mod, "Stone");
                    texture.FilenameOrUrl = "stone.png";
                    material = New<MaterialDefinition, Materials>(mod, "Stone");
                    // One texture serves as both the colour map and the damage map, so both can be
                    // checked with Assert.Same.
                    material.ColorTextureReference.Reference = texture.ComponentId;
                    material.DamageTextureReference.Reference = texture.ComponentId;
                });
                WriteAsset(Path.Combine(game.ModsDir, "Paint"), "stone.png", Png(1, 1));
                game.Boot();

                material = Configured.i.Materials.Find(material.ComponentId.Guid);
                Texture2D stone = Configured.i.Textures.Components.Single().Texture.GetTexture();
                Assert.Equal((1, 1), (stone.width, stone.height));
                // Without forced simple shaders the material uses matDef, which takes both the
                // main texture and the _DamageMap texture.
                Assert.Equal("SeltaVel/matDef", material.Material.shader.name);
                Assert.Same(stone, material.Material.mainTexture);
                Assert.Same(stone, material.Material.GetTexture("_DamageMap"));

                MAdvGraphics graphics = ProfileManager.Instance.GetModule<MAdvGraphics>();
                try
                {
                    // ProfileManager.Instance is shared, so the flag is reset in finally even when
                    // Flush throws. Flush rebuilds the material under the current setting.
                    graphics.ForceSimpleShaders = true;
                    material.Flush();
                }
                finally
                {
                    graphics.ForceSimpleShaders = false;
                }
                Assert.Equal("SeltaVel/normalLit", material.Material.shader.name);
                Assert.Same(stone, material.Material.mainTexture);
                // normalLit keeps the main texture but has no damage map.
                Assert.Null(material.Material.GetTexture("_DamageMap"));
            }
        }

        [Fact]
        public void HashTagsFindTheModsTextureAndClipOnlyWhenPersonalAssetsAreAllowed()
        {
            using (var game = new TestGame())
            {
                BootWithTaggedMapAndBang(game, out _, out _);
                // One frame passes before the finders are queried.
                game.Frames("");

                Assert.True(ImageFinder.GetImage("#MapOfNeter", out Texture2D map, false));
                Assert.Same(Configured.i.Textures.Components.Single().Texture.GetTexture(), map);
                // The clip is tagged "Bang" but "#bang" finds it, so tag lookup ignores case.
                Assert.True(SoundFinder.GetClip("#bang", out AudioClip bang, false));
                Assert.Same(Configured.i.AudioClips.Components.Single().AudioClip, bang);
                // With the last argument true, both tags that resolve above give false.
                Assert.False(ImageFinder.GetImage("#MapOfNeter", out _, true));
                Assert.False(SoundFinder.GetClip("#Bang", out _, true));
                // A tag that no component carries gives false.
                Assert.False(ImageFinder.GetImage("#Nowhere", out _, false));
            }
        }

        [Fact]
        public void UrlImageAndUrlSoundLoadByGuidTagAndFileAndGiveNullWhenTheUrlFails()
        {
            using (var game = new TestGame())
            {
                BootWithTaggedMapAndBang(game, out string png, out string wav);
                game.Frames("");
                TextureDefinition map = Configured.i.Textures.Components.Single();
                AudioClipDefinition bang = Configured.i.AudioClips.Components.Single();

                var image = new UrlImage();
                var sound = new UrlSound();
                var downloaded = new List<UnityEngine.Object>();
                // Both callbacks collect into one list, so the order of the assertions below
                // follows the order of the SetUrl calls.
                image.fnOnDownload = t => downloaded.Add(t);
                sound.fnOnDownload = c => downloaded.Add(c);

                image.SetUrl(map.ComponentId.Guid.ToString());
                sound.SetUrl(bang.ComponentId.Guid.ToString());
                // A Guid string resolves at once, within SetUrl, with no frame run.
                Assert.Equal(new UnityEngine.Object[] { map.Texture.GetTexture(), bang.AudioClip }, downloaded);

                image.SetUrl("#MapOfNeter");
                sound.SetUrl("#Bang");
                // Assets found through a tag belong to the mod, so they are marked DontDestroy.
                Assert.Equal((map.Texture.GetTexture(), bang.AudioClip, true, true), (image.Asset, sound.Asset, image.DontDestroy, sound.DontDestroy));

                image.SetUrl("file://" + png);
                sound.SetUrl("file://" + wav);
                // File URLs are read through WWW and need a frame before Asset is set.
                game.Frames("");
                Assert.Equal((1, 1), (image.Asset.width, image.Asset.height));
                // The file gives a new 1 × 1 texture rather than the mod's texture, even though it
                // is the same file, and that texture is not marked DontDestroy.
                Assert.NotSame(map.Texture.GetTexture(), image.Asset);
                Assert.Equal(400, sound.Asset.samples);
                Assert.False(image.DontDestroy);

                image.SetUrl("http://example.invalid/none.png");
                sound.SetUrl("http://example.invalid/none.wav");
                game.Frames("", "");
                Assert.Null(image.Asset);
                Assert.Null(sound.Asset);
                // Guid, tag and file each added two entries, so 6 are skipped; each failed fetch
                // reports null.
                Assert.Equal(new UnityEngine.Object[] { null, null }, downloaded.Skip(6));
            }
        }

        [Fact]
        public void WavClipLoadsAndJoinsItsCollectionWhichGivesRandomClipsByName()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sounds", mod =>
                {
                    var booms = New<AudioCollectionDefinition, AudioCollections>(mod, "Booms");
                    New<AudioCollectionDefinition, AudioCollections>(mod, "Silence");
                    var clip = New<AudioClipDefinition, AudioClips>(mod, "Boom");
                    clip.FilenameOrUrl = "boom.wav";
                    clip.AudioCollectionReference.Reference = booms.ComponentId;
                });
                // 400 samples at 8000 Hz.
                WriteAsset(Path.Combine(game.ModsDir, "Sounds"), "boom.wav", Wav(8000, 400));
                game.Boot();
                game.Frames("");

                AudioClipDefinition boom = Configured.i.AudioClips.Components.Single();
                // The duration follows from 400 / 8000 = 0.05 s.
                Assert.Equal((400, 8000, 0.05f), (boom.AudioClip.samples, boom.AudioClip.frequency, boom.ClipDuration));
                AudioCollections collections = Configured.i.AudioCollections;
                Assert.Equal(new[] { boom }, collections.Find("Booms", out bool _).AudioClips);
                // The lowercase name finds "Booms", so collection names ignore case, and its only
                // clip is the random pick.
                Assert.Same(boom, collections.GetRandomClipByCollectionName("booms"));
                // A collection with no clips gives null, as does a name no collection has.
                Assert.Null(collections.GetRandomClipByCollectionName("Silence"));
                Assert.Null(collections.GetRandomClipByCollectionName("Nothing"));
            }
        }

        [Fact]
        public void ObjectsAreBuiltWithTheModsMeshAndMaterialAndMaterialsPaintOrDisableRenderers()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                Guid meshGuid = Guid.Empty;
                Guid materialGuid = Guid.Empty;
                game.SaveNewMod("Things", mod =>
                {
                    var mesh = New<MeshDefinition, Meshes>(mod, "Tri");
                    mesh.FilenameOrUrl = "tri.obj";
                    var material = New<MaterialDefinition, Materials>(mod, "Red");
                    // The material is set to remap UVs in chunk meshes before the object is
                    // created.
                    material.RemapUvsInChunkMesh = true;
                    var thing = New<ObjectDefinition, Objects>(mod, "Thing");
                    thing.MeshReference.Reference = mesh.ComponentId;
                    thing.MaterialReference.Reference = material.ComponentId;
                    meshGuid = mesh.ComponentId.Guid;
                    materialGuid = material.ComponentId.Guid;
                });
                WriteAsset(Path.Combine(game.ModsDir, "Things"), "tri.obj", Triangle);
                game.Boot();
                Mesh mesh = LoadedMesh(meshGuid).SafeMesh.GetMesh();
                MaterialDefinition red = Configured.i.Materials.Find(materialGuid);

                // The object is built from the Guids of the loaded mesh and material, and shares
                // the loaded mesh and material instances.
                GameObject generated = Configured.i.GenerateGameObject(meshGuid, materialGuid);
                Assert.Same(mesh, generated.GetComponent<MeshFilter>().sharedMesh);
                Assert.Same(red.Material, generated.GetComponent<MeshRenderer>().sharedMaterial);
                // Guids that match nothing still give an object with a MeshFilter and a
                // MeshRenderer, but with no mesh and no material.
                GameObject bare = Configured.i.GenerateGameObject(Guid.NewGuid(), Guid.NewGuid());
                Assert.Null(bare.GetComponent<MeshFilter>().sharedMesh);
                Assert.Null(bare.GetComponent<MeshRenderer>().sharedMaterial);

                var toPaint = new List<Mesh>();
                // CreateObject adds the object's mesh to the list it is given; a copy with the
                // same vertices is expected there.
                GameObject made = Configured.i.Objects.Components.Single().CreateObject(toPaint);
                Assert.Same(red.Material, made.GetComponent<MeshRenderer>().sharedMaterial);
                Assert.Same(made.GetComponent<MeshFilter>().sharedMesh, toPaint.Single());
                Assert.Equal(mesh.vertices, toPaint.Single().vertices);
                // a mesh not loaded yet is loaded for the object
                LoadedMesh(meshGuid).SafeMesh = new SafeMeshEmpty();
                // CreateObject also accepts null for the list.
                Mesh loadedNow = Configured.i.Objects.Components.Single().CreateObject(null).GetComponent<MeshFilter>().sharedMesh;
                Assert.Equal(mesh.vertices, loadedNow.vertices);

                var renderer = new GameObject().AddComponent<MeshRenderer>();
                Assert.True(Configured.i.Materials.SetMaterialOrDisable(red.ComponentId, renderer));
                Assert.Equal((red.Material, true), (renderer.sharedMaterial, renderer.enabled));
                // A value equal to the number of materials names no material, so false is returned
                // and the renderer is switched off.
                Assert.False(Configured.i.Materials.SetMaterialOrDisable(Configured.i.Materials.ComponentCount, renderer));
                Assert.False(renderer.enabled);

                var root = new GameObject();
                var child = new GameObject();
                var grandChild = new GameObject();
                child.transform.SetParent(root.transform);
                grandChild.transform.SetParent(child.transform);
                var renderers = new Renderer[] { root.AddComponent<MeshRenderer>(), child.AddComponent<SkinnedMeshRenderer>(), grandChild.AddComponent<MeshRenderer>() };
                // A depth of 1 reaches the root (level 0) and its child (level 1) but not the
                // grandchild, whose material stays null. The child's SkinnedMeshRenderer is
                // painted as well.
                Configured.i.Materials.SetMaterialOnAllLevels(root, new ReferenceToComponentId(materialGuid), 1);
                Assert.Equal(new[] { red.Material, red.Material, null }, renderers.Select(r => r.sharedMaterial));
            }
        }

        // A mod "Tags" with a texture tagged MapOfNeter (map.png) and a clip tagged Bang (bang.wav), booted from disk.
        private static void BootWithTaggedMapAndBang(TestGame game, out string png, out string wav)
        {
            game.Boot();
            game.SaveNewMod("Tags", mod =>
            {
                var texture = New<TextureDefinition, Textures>(mod, "Map");
                texture.FilenameOrUrl = "map.png";
                texture.HashTag = "MapOfNeter";
                var clip = New<AudioClipDefinition, AudioClips>(mod, "Bang");
                clip.FilenameOrUrl = "bang.wav";
                clip.HashTag = "Bang";
            });
            png = WriteAsset(Path.Combine(game.ModsDir, "Tags"), "map.png", Png(1, 1));
            wav = WriteAsset(Path.Combine(game.ModsDir, "Tags"), "bang.wav", Wav(8000, 400));
            game.Boot();
        }

        // A new component of the mod's container, named (and given a Guid) by the test.
        private static T New<T, TContainer>(Modification mod, string name, Guid guid = default) where TContainer : IComponentContainer
        {
            // The container is found by type in the mod's TypeDictionary; the cast relies on its
            // AddNew returning a T.
            var component = (T)mod.TypeDictionary.Get<TContainer>().AddNew();
            var id = ((IModComponent)component).ComponentId;
            id.Name = name;
            // When no Guid is given (default, Guid.Empty), the component keeps the Guid it was
            // created with.
            if (guid != Guid.Empty)
            {
                id.Guid = guid;
            }
            return component;
        }

        // Meshes are read on worker threads that the boot does not wait for.
        private static MeshDefinition LoadedMesh(Guid guid)
        {
            // The definition is looked up once; the wait then polls that same object.
            MeshDefinition mesh = Configured.i.Meshes.Find(guid);
            // The wait ends once the parsed obj mesh is in place. The test fails if that takes
            // longer than 5000 ms.
            Assert.True(SpinWait.SpinUntil(() => mesh.SafeMesh is SafeMeshObjFile, 5000));
            return mesh;
        }
    }
}
