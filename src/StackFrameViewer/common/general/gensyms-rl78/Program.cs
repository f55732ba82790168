/*
 * Prints the public-symbol section of a symbol table file as lines of address, the letter T and
 * name on standard output. Any exception is written to standard error and the program exits with
 * code 1.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace gensyms_rl78
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 1) {
                Console.Error.WriteLine("usage: gensyms-rl78 <symbol-table-filename>");
                Environment.Exit(1);
            }

            Regex rPublic = new Regex(";FF     (?<name>.+)");
            Regex rEntry = new Regex(@"^(?<attr>\d\d)(?<addr>[0-9a-fA-F]{5})(?<name>.+)");
            try {
                StreamReader sr = new StreamReader(args[0]);
                // Only the first line is checked, and it must contain #05; the loop either throws
                // or exits at once.
                while (!(new Regex("#05").IsMatch(sr.ReadLine()))) {
                    throw new Exception("This file is not a symbol table file. abort.");
                }
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (rPublic.Match(line).Groups["name"].Value == "PUBLIC") {
                        // Entries are read until the next line carrying the ;FF header marker.
                        while (!rPublic.IsMatch(line = sr.ReadLine())) {
                            Match match = rEntry.Match(line);
                            // For example, 0100F00main gives address 00F00 and name main, printed
                            // as 00000F00 T main.
                            Console.WriteLine("000"+match.Groups["addr"]+" T "+match.Groups["name"]);
                        }
                    }
                }
            }
            catch (Exception e) {
                Console.Error.WriteLine("処理に失敗しました:"+e.ToString ());
                Environment.Exit(1);
            }
        }
    }
}
