/*
 * Renames every file in the working directory except the running executable to a prefix plus a
 * running number, keeping each file's extension. After reading a prefix and a start number from
 * the console, it first adds a fixed tag to each name. It then lists the tagged files in sorted
 * order and gives each one the next number.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TorsaTix.RenameWithNumber
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("[该工具将当前目录下（除工具外）所有文件进行重命名] 下面进行一些简单的配置! 总共需要两步。");

            //options
            Console.WriteLine("[1/2] 请输入生成的新文件前缀，如果不需要请直接按回车即可");
            // An empty prefix is allowed, and names then start with the number alone.
            string namePrefix = Console.ReadLine();
            if (string.IsNullOrEmpty(namePrefix))
                Console.WriteLine("warn: 您没有输入任何模板，在生成时，将没有前缀符号");

            Console.WriteLine("[2/2] 请输入起始序号，例如：‘0’则从0开始依次递增。");

            int startNumber = 0;
            while (true)
            {
                var input = Console.ReadLine();
                // Empty or non-numeric input repeats the prompt, so after the loop startNumber
                // holds a value that int.TryParse accepted.
                if (string.IsNullOrEmpty(input) || !int.TryParse(input, out startNumber))
                {
                    Console.WriteLine("[2/2] 您输入的不是有效的起始数字，请重新输入!");
                    continue;
                }
                break;
            }

            Console.WriteLine("开始执行重命名...");

            var files = Directory.GetFiles(Environment.CurrentDirectory);
            var filePath = Process.GetCurrentProcess().MainModule.FileName;

            // Longest names first, so a file named like "Rename_a" has moved on before "a" is tagged.
            foreach (var file in files.OrderByDescending(t => t.Length))
            {
                // The running executable is skipped by path match, ignoring case, so it is never
                // renamed while in use.
                if (string.Equals(file, filePath, StringComparison.OrdinalIgnoreCase))
                    continue;
                File.Move(file, "Rename_" + Path.GetFileName(file));
            }

            // The directory is listed again after tagging, so the numbering follows the sorted
            // order of the tagged names.
            var taggedFiles = Directory.GetFiles(Environment.CurrentDirectory).OrderBy(t => t).ToArray();

            int renameCount = 0;
            foreach (var file in taggedFiles)
            {
                if (string.Equals(file, filePath, StringComparison.OrdinalIgnoreCase))
                    continue;

                // For example, prefix "img_", start 5 and "Rename_b.jpg" give "img_5.jpg", and the
                // next file gets 6.
                var path = $"{namePrefix}{startNumber}{Path.GetExtension(file)}";
                File.Move(file, path);
                startNumber++;
                renameCount++;
                Console.WriteLine($"重命名->{path}");
            }

            Console.WriteLine($"重命名已完成，共修改了{renameCount}个文件。");

            Console.WriteLine("谢谢使用，按任意键退出...");
            Console.ReadKey();
        }
    }
}
