/*
 * Splits text at \n or \r\n line breaks; a lone \r does not count as a break.
 */
using System;
using System.Linq;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class LineColumnMapper
    {
        static readonly Regex regEx = new Regex(@"\r?\n");

        /// <summary>
        /// Returns the line count and the length of the final line: "a\nbc" gives (2, 2), and an
        /// empty string gives (1, 0).
        /// </summary>
        public static Pair<int, int> CoordinatesOfLastChar(string content)
        {
            string[] lines = regEx.Split(content);
            return new Pair<int, int>(lines.Length, lines.Last().Length);
        }

        public static bool HasNewLine(string content)
        {
            return regEx.IsMatch(content);
        }

        public static string[] SplitIntoLines(string content)
        {
            return regEx.Split(content);
        }
    }
}
