/*
 * Runs the built tool in a fresh temporary directory, answers its prompts through standard input,
 * then checks the exit code, the new file names, that content stayed with its file, and the
 * printed completion message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace TorsaTix.RenameWithNumber.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void RenamesEveryFileInStringOrder()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
            File.WriteAllText(Path.Combine(dir, "a.jpg"), "a");
            File.WriteAllText(Path.Combine(dir, "c"), "c");
            File.WriteAllText(Path.Combine(dir, "Rename_a.jpg"), "r");
            File.WriteAllText(Path.Combine(dir, "Rename_b.txt"), "r");

            // ReadKey needs a terminal, so script gives the tool one.
            var tool = Path.Combine(AppContext.BaseDirectory, "RenameWithNumber");
            // The -e flag makes script exit with the tool's own exit code, so the exit-code
            // assertion checks the tool and not the wrapper.
            var start = new ProcessStartInfo("script", $"-qec \"{tool}\" /dev/null")
            {
                WorkingDirectory = dir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var process = Process.Start(start);
            // "p_" becomes the name prefix and 7 the first number, as the expected names show.
            process.StandardInput.Write("p_\nx\n7\nk");
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            Assert.Equal(0, process.ExitCode);
            // Expected mapping: a.jpg→7, b.txt→8, c→9, Rename_a.jpg→10, Rename_b.txt→11.
            // Extensions are kept, and the file without one gets none.
            Assert.Equal(new[] { "p_10.jpg", "p_11.txt", "p_7.jpg", "p_8.txt", "p_9" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(t => t));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dir, "p_8.txt")));
            Assert.Contains("重命名已完成，共修改了5个文件。", output);
        }
    }
}
