using System;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class MalformedEntitiesTextTidy : LiteralTextNodeTidy
    {
        /// <summary>
        /// Group i is the entity without its semicolon. Group e is the single character after it,
        /// or the end of the text. A ';' or digit there means no match.
        /// </summary>
        private const String malformedEntityRegex = @"(?<i>&(.acute|.tilde|tilde|lsaquo|rsaquo|amp|quot|..lig|.caron|Yuml|circ|..sp|thinsp|zwn?j|(rl|lr)m|.dash|..quo|.agger|permil|euro|lt|gt|(#[0-9]+)))(?<e>([^;0123456789]|$))";

        public override bool applies(string text)
        {
            return Regex.IsMatch(text, malformedEntityRegex);
        }
        public override String apply(String text)
        {
            // Each match also consumes its following character, so an adjacent entity can be
            // skipped. For example, in "&lt&gt" the '&' of "&gt" is used up. A second pass only
            // runs if something still matches.
            String inner = Regex.Replace(text, MalformedEntitiesTextTidy.malformedEntityRegex, "${i};${e}");
            if (applies(inner))
            {
                // its important to understand why this is needed.
                // we cannot include the last character the regex captures so we need to execute more than once
                inner = Regex.Replace(inner, MalformedEntitiesTextTidy.malformedEntityRegex, "${i};${e}");
            }

            return inner;
        }
    }
}
