using System;
using System.IO;
using SeltaVel.Modding.Start;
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
                game.SaveNewMod("Sparrow");
                string header = Path.Combine(game.ModsDir, "Sparrow", "header.header");
                // on one line and with other authors: the editor's save must write the loaded mod back, indented
                File.WriteAllText(header, File.ReadAllText(header).Replace("Authors include", "Written by").Replace("\n", ""));

                TextWriter stdout = Console.Out;
                TextReader stdin = Console.In;
                var output = new StringWriter();
                try
                {
                    Console.SetIn(new StringReader("click Sparrow\nclick Save Sparrow to disk\n"));
                    Console.SetOut(output);
                    Assert.Equal(0, Program.Main(new[] { game.Folder }));
                }
                finally
                {
                    Console.SetOut(stdout);
                    Console.SetIn(stdin);
                }

                Assert.Contains("toggle: [x] Sparrow", output.ToString());
                Assert.Contains("button: Save Sparrow to disk", output.ToString());
                Assert.Contains("\n  \"Authors\": \"Written by", File.ReadAllText(header));
            }
        }
    }
}
