/*
 * Supplies a match evaluator for Regex.Replace that puts a fixed string in front of the match's
 * second capture group.
 */
using System.Text.RegularExpressions;

namespace Zenletia.UI.Graphics.Controls
{
    class ReplaceMethods
    {
        string _Replacement = string.Empty;

        public ReplaceMethods()
        {
        }

        public ReplaceMethods(string replacement)
        {
            _Replacement = replacement;
        }

        public string Replace(Match m)
        {
            // Group 2 is kept and the rest of the match is dropped. For example, replacement "x"
            // with group 2 "abc" returns "xabc". If the pattern has no group 2, its value is
            // empty.
            return _Replacement + m.Groups[2].Value;
        }
    }
}
