using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    /// <summary>
    /// This class provides help in relation to the MicroFormats Patterns that are defined for every standard microformat (Content, Container, etc).
    /// </summary>
    public static class MicroFormatPatterns
    {
        /// <summary>
        /// The group captures everything after CONTENT up to the last "/&gt;" on the line, because
        /// the match is greedy.
        /// </summary>
        public const string ContentPattern = "<\\$CONTENT (.*)/>";
        public const string ContainerPattern = "<\\$CONTAINER ([^>]*)>";
        public const string ContainerClosePattern = "</\\$CONTAINER>";

        /// <summary>
        /// Returns an key-value IDictionary with the parsed, found attributes in a text conforming to MicroFormats patterns.
        /// </summary>
        /// <param name="pattern">The MicroFormat pattern which is being usef to search.</param>
        /// <param name="source">The source text, conforming MicroFormat patterns, from which the attributes will be obtained.</param>
        /// <returns>The key-value IDictionary.</returns>
        public static IDictionary<string, string> GetAttributes(string pattern, string source)
        {
            IDictionary<string, string> resultAttributes = new Dictionary<string, string>();

            // Only the first match is used; later occurrences in the source are ignored.
            MatchCollection mainMatch = Regex.Matches(source, pattern);
            if (mainMatch.Count != 0)
            {
                // Only double-quoted key="value" pairs are picked up; unquoted or single-quoted
                // attributes are skipped.
                MatchCollection attrMatch = Regex.Matches(mainMatch[0].Groups[1].Value, "(\\w*)=\"([^\"]*)\"");

                if (attrMatch.Count != 0)
                {
                    foreach (Match m in attrMatch)
                    {
                        // A repeated attribute name makes Add throw.
                        resultAttributes.Add(m.Groups[1].Value, m.Groups[2].Value);
                    }
                }
            }

            return resultAttributes;
        }
    }
}
