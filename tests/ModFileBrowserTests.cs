/*
 * Exercises the mod file browser and mod files against mod folders that TestGame writes to disk.
 * Each browser test boots the game, saves mods with SaveNewMod, and then drives the browser
 * through Draw, one simulated engine frame per click. Assertions compare the text lines a frame
 * drew, such as "toggle: [x] Name" for an opened folder and "label: name <color=cyan>v…</color>"
 * for a file. The browser comes from ModUtil.GetFileBrowserFor, and the tests rely on it handing
 * back one instance per folder path, so the state from earlier clicks is there in later frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SeltaVel.Core.FilesAndFolders;
using SeltaVel.Modding.FilesAndFolders;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.TreeSelection;
using UnityEngine;
using Xunit;

namespace SeltaVel.Modding.Tests
{
    public class ModFileBrowserTests
    {
        [Fact]
        public void BrowserShowsEachModsHeaderWithItsGuidNewestFirstAndIsMadeOncePerFolder()
        {
            // The using block disposes the TestGame when the test ends, even when an assertion
            // throws.
            using (var game = new TestGame())
            {
                game.Boot();
                Guid sparrow = game.SaveNewMod("Sparrow").Header.ComponentId.Guid;
                Guid finch = game.SaveNewMod("Finch").Header.ComponentId.Guid;
                string sparrowDir = Path.Combine(game.ModsDir, "Sparrow");
                // A copy of the header named backup.header, dated a day earlier, gives Sparrow two
                // files with the same Guid; the expected lines below list header before backup.
                File.Copy(Path.Combine(sparrowDir, "header.header"), Path.Combine(sparrowDir, "backup.header"));
                File.SetLastWriteTimeUtc(Path.Combine(sparrowDir, "backup.header"), DateTime.UtcNow.AddDays(-1));

                var browser = ModUtil.GetFileBrowserFor(new ModFolder(new DiskFolderSource(game.ModsDir)));
                // Opening both folders takes a frame per click; the following frame is the one
                // asserted, cut off at the New Folder button so that only the tree is compared.
                Draw(browser, "Finch", "Sparrow");
                List<string> drawn = Draw(browser);

                Assert.Equal(new[]
                {
                    "label: Mods",
                    "toggle: [x] Finch", "label: header <color=cyan>v" + finch + "</color>",
                    "toggle: [x] Sparrow", "label: header <color=cyan>v" + sparrow + "</color>", "label: backup <color=cyan>v" + sparrow + "</color>",
                }, drawn.TakeWhile(d => d != "button: New Folder"));
                // The folder clicked last becomes the browser's current source.
                Assert.Equal("Sparrow", browser.CurrentSource.Name);
                // A fresh ModFolder object for the same path still yields the same browser, so the
                // lookup goes by folder path and not by object.
                Assert.Same(browser, ModUtil.GetFileBrowserFor(new ModFolder(new DiskFolderSource(game.ModsDir))));

                // A second click on an open folder collapses it.
                Assert.Contains("toggle: [ ] Sparrow", Draw(browser, "Sparrow"));
                // After the collapse, the current source is the mods root, whose CacheKey is the
                // ModsDir path.
                Assert.Equal(game.ModsDir, browser.CurrentSource.CacheKey);
            }
        }

        [Fact]
        public void NewFolderCreatesTheTypedFolderInTheCurrentOneUnlessItIsReadOnly()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow");
                var browser = ModUtil.GetFileBrowserFor(new ModFolder(new DiskFolderSource(game.ModsDir)));

                // New Folder is clicked with Sparrow current, so the folder it makes goes inside
                // Sparrow.
                Draw(browser, "Sparrow", "New Folder");
                EngineFrame.QueueTyping("New Folder", "Drafts");
                Draw(browser, "OK");

                Assert.True(Directory.Exists(Path.Combine(game.ModsDir, "Sparrow", "Drafts")));
                // The created folder is listed collapsed, and the current folder stays Sparrow
                // rather than moving to the new one.
                Assert.Contains("toggle: [ ] Drafts", Draw(browser));
                Assert.Equal("Sparrow", browser.CurrentSource.Name);

                Directory.CreateDirectory(Path.Combine(game.CoreModsDir, "Base"));
                // The second argument marks the core mods root as read-only; no New Folder button
                // is drawn there or in Base once Base is opened inside it.
                var readOnly = ModUtil.GetFileBrowserFor(new ModFolder(new DiskFolderSource(game.CoreModsDir), true));
                Assert.DoesNotContain("button: New Folder", Draw(readOnly));
                // nor in a folder opened within it
                Draw(readOnly, "Base");
                List<string> drawn = Draw(readOnly);
                Assert.Contains("toggle: [x] Base", drawn);
                Assert.DoesNotContain("button: New Folder", drawn);
            }
        }

        [Fact]
        public void ModFileReadsItsHeaderAndCopiesTheWholeModFolder()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow");
                TestData.WriteAsset(Path.Combine(game.ModsDir, "Sparrow"), "tri.obj", TestData.Triangle);
                // The Sparrow folder yields exactly one ModFile, for its header.
                ModFile file = new ModFolder(new DiskFolderSource(Path.Combine(game.ModsDir, "Sparrow"))).GetFiles().Single();
                Assert.Equal("Sparrow", file.Header.ComponentId.Name);

                string copyDir = Path.Combine(game.Folder, "Copy");
                // CopyTo is called once with a directory path and once with a ModFolder; the loop
                // below expects both copies to hold the asset under Assets and a header with the
                // same Guid.
                file.CopyTo(copyDir);
                var backups = new ModFolder(new DiskFolderSource(Path.Combine(game.Folder, "Backups")));
                file.CopyTo(backups);

                foreach (string dir in new[] { copyDir, Path.Combine(game.Folder, "Backups") })
                {
                    Assert.Equal(TestData.Triangle, File.ReadAllText(Path.Combine(dir, "Assets", "tri.obj")));
                    Assert.Equal(file.Header.ComponentId.Guid, new ModFolder(new DiskFolderSource(dir)).GetFiles().Single().Header.ComponentId.Guid);
                }
            }
        }

        // One frame per click, drawing the browser; gives what the last frame drew.
        private static List<string> Draw(TreeSelectorGuiElement<ModFile, ModFolder> browser, params string[] clicks)
        {
            // The first frame runs before any click, so a call with no clicks just returns what
            // the browser currently draws.
            List<string> drawn = EngineFrame.RunFrame(browser.OnGui);
            foreach (string click in clicks)
            {
                // Each click is queued right before its own frame, one click per frame, and drawn
                // keeps only the last frame's lines.
                EngineFrame.QueueClick(click);
                drawn = EngineFrame.RunFrame(browser.OnGui);
            }
            return drawn;
        }
    }
}
