/*
 * Configures one formatter, then for each argument pair formats the stored value for display and
 * unformats that displayed text back, so each output line shows the stored, displayed and
 * round-tripped forms; a failing pair prints the formatter's last-exception report and the loop
 * moves on to the next pair.
 */
using System;
using com.lornetro.x3.formaterJ;

namespace com.lornetro.x3.example
{
    /// <summary>
    /// Takes pairs of a format descriptor and a stored value, and prints each value formatted for
    /// display and unformatted back to stored form.
    /// </summary>
    public class CFormaterExample
    {
        public static void Main(string[] aArgs)
        {
            if (aArgs.Length < 2)
            {
                Console.Error.WriteLine("usage: FormaterExample.exe <format> <stored value> [<format> <stored value> ...]");
                Environment.Exit(2);
            }
            CJFmtFormaterPublic wFormater = new CJFmtFormaterPublic();
            // Date order 1 reads dates as day, month, year; two-digit years pivot at 1960.
            wFormater.setUserDateFormat(1, "/", 1960);
            wFormater.setUserDecimalSep(".");
            wFormater.setUserThousandSep(",");
            wFormater.setMonthList("January;February;March;April;May;June;July;August;September;October;November;December");

            // The i + 1 test drops an unpaired final argument, so an odd count leaves the last
            // format unused.
            for (int i = 0; i + 1 < aArgs.Length; i += 2)
            {
                Console.Write(aArgs[i] + " " + aArgs[i + 1] + " -> ");
                try
                {
                    string wShown = wFormater.formatField(aArgs[i], aArgs[i + 1], true);
                    Console.WriteLine("[" + wShown + "] -> [" + wFormater.unformatField(aArgs[i], wShown, true) + "]");
                }
                catch (Exception)
                {
                    Console.WriteLine(wFormater.getLastException());
                }
            }
        }
    }
}
