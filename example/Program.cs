/*
 * Reads each command-line argument in turn and prints a conversion through one shared nengou
 * instance. The arguments -s and -n set nanbokucyo to 1 or 0, and that setting stays in force for
 * every later argument because the instance is reused. An all-digit argument goes into seireki and
 * a date string into seireki_d, and both are then printed through print_wareki. Any other argument
 * goes to wareki_henkan, once with sokyu false and once with it true.
 */
using System;
using System.Globalization;

namespace Nengou.Example
{
    // 使用例: 引数ごとに西暦⇔和暦を変換して表示する
    public class Program
    {
        public static void Main(string[] args)
        {
            nengou nen = new nengou();

            foreach (string arg in args)
            {
                Int32 iy4mmdd;
                DateTime date;

                if (arg == "-s" || arg == "-n")
                {
                    // -s:南朝 -n:北朝
                    nen.nanbokucyo = (arg == "-s") ? 1 : 0;
                }
                else if (Int32.TryParse(arg, NumberStyles.None, CultureInfo.InvariantCulture, out iy4mmdd))
                {
                    nen.seireki = iy4mmdd;
                    print_wareki(nen, arg);
                }
                else if (DateTime.TryParse(arg, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    nen.seireki_d = date;
                    print_wareki(nen, arg);
                }
                else
                {
                    // 元号から西暦
                    Int32 start = nen.wareki_henkan(arg);
                    // A result of 0 is treated as an unknown name, matching what the tests expect
                    // wareki_henkan to return for one.
                    if (start == 0)
                    {
                        Console.WriteLine(arg + ": unknown era name");
                    }
                    else
                    {
                        // The second call asks for the end of the first year, and sokyu is cleared
                        // straight after so the next argument's start lookup is not affected.
                        nen.sokyu = true;
                        Int32 end = nen.wareki_henkan(arg);
                        nen.sokyu = false;
                        Console.WriteLine(arg + ": starts " + start + ", first year ends " + end);
                    }
                }
            }
        }

        private static void print_wareki(nengou nen, string arg)
        {
            // An empty wareki is the no-era case the tests expect for dates outside the supported
            // range.
            if (nen.wareki == "")
            {
                Console.WriteLine(arg + ": " + nen.seireki + " no era");
            }
            else
            {
                Console.WriteLine(arg + ": " + nen.seireki + " " + nen.wareki + " " + nen.warekinen + " " + nen.wareki_kana);
            }
        }
    }
}
