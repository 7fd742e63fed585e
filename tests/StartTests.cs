/*
 * Runs the command-line entry point Program.Main against a prepared game folder, with console
 * input, output and error redirected to in-memory writers. The input lines use the click and type
 * syntax to open a mod, pick the second of two components with the same name using an "@2" suffix,
 * edit a field and save. Inputs that nothing takes are warned of on error. The test then checks
 * the printed frames, those warnings, and the header and tips written back to disk. The previous
 * console streams are put back in finally so that later code gets the real console.
 */
using System;
using System.IO;
using System.Linq;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Modding.Start;
using SeltaVel.Modding.Types;
using Xunit;

namespace SeltaVel.Modding.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartPrintsTheEditorsFramesAndSavesTheSelectedMod()
        {
            using (var game = new TestGame())
            {
                game.Boot();
                game.SaveNewMod("Sparrow", mod =>
                {
                    // Two components both named "Hints", with the same two tips, so only the "@2"
                    // suffix can tell them apart.
                    for (int i = 0; i < 2; i++)
                    {
                        var hints = (TipOfTheDayDefinition)mod.TipsOfTheDay.AddNew();
                        hints.ComponentId.Name = "Hints";
                        hints.Tips.Tips.AddRange(new[] { new LocalStringScraped("Keep low"), new LocalStringScraped("Fly high") });
                    }
                });
                // In the JSON header, "Two\\nlines" is an escaped line break, so the loaded
                // description holds a real newline. The printed frame writes it as "\n" again,
                // which keeps the field on one output line.
                string header = Path.Combine(game.ModsDir, "Sparrow", "header.header");
                // on one line and with other authors: the editor's save must write the loaded mod back, indented
                File.WriteAllText(header, File.ReadAllText(header).Replace("Authors include", "Written by").Replace("\n", "")
                    .Replace("New description", "Two\\nlines"));

                // The current console streams are kept so that finally can restore them.
                TextWriter stdout = Console.Out;
                TextWriter stderr = Console.Error;
                TextReader stdin = Console.In;
                var output = new StringWriter();
                var errors = new StringWriter();
                try
                {
                    // the second of two "Hints" and the field after its second "Tip"; a click that nothing takes and typing
                    // with no label are warned of
                    Console.SetIn(new StringReader("click Sparrow\nclick Tips of the day\nclick Hints @2\ntype Tip @2 = Build low\n" +
                        "click Nowhere\ntype = Fly low\nclick Save Sparrow to disk\n"));
                    Console.SetOut(output);
                    Console.SetError(errors);
                    // The game folder is the only argument, and 0 is the expected exit code.
                    Assert.Equal(0, Program.Main(new[] { game.Folder }));
                }
                finally
                {
                    Console.SetOut(stdout);
                    Console.SetError(stderr);
                    Console.SetIn(stdin);
                }

                Assert.Contains("toggle: [x] Sparrow", output.ToString());
                Assert.Contains("button: Save Sparrow to disk", output.ToString());
                // Line endings are normalised so the check does not depend on the platform's
                // newline.
                Assert.Contains("\nfield: Two\\nlines\n", output.ToString().Replace("\r\n", "\n"));
                Assert.Contains("click Nowhere", errors.ToString());
                Assert.Contains("Input not understood, running the frame without it: type = Fly low", errors.ToString());
                // The saved header is indented and keeps "Written by", so the save writes back the
                // mod as loaded.
                Assert.Contains("\n  \"Authors\": \"Written by", File.ReadAllText(header));
                var tips = ((Modification)game.Mod("Sparrow")).TipsOfTheDay.Components.Select(t => t.Tips.Tips.Select(tip => tip.ScrapableEnglish));
                // Only the second tip of the second "Hints" changes; the first component is left
                // as it was.
                Assert.Equal(new[] { new[] { "Keep low", "Fly high" }, new[] { "Keep low", "Build low" } }, tips);
            }
        }
    }
}
