using System;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public abstract class AbstractTextEditor
    {
        public bool SearchLinkToStylesheetInContents(string contents, string relativeReference)
        {
            // Backslashes are doubled before dots are escaped, so that the escapes added for dots
            // are not doubled as well. Other regex metacharacters in the path pass through
            // unescaped.
            var escapedReference = relativeReference.Replace("\\", "\\\\");
            escapedReference = escapedReference.Replace(".", "\\.");
            // The (.*\n)* groups let a match span several lines, because '.' does not match a
            // newline.
            Regex styleBlockRe = new Regex(String.Format(@"\<style.*\>(.*\n)*.*\@import\ *url\ *\(\ *[""']{0}[""']\ *\)(.*\n)*.*\</style\>", escapedReference), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
            Regex linkRe = new Regex(String.Format(@"\<link\ *(.*\n)*.*\ *href\ *=\ *[""']{0}[""'](.*\n)*.*\>", escapedReference), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
            return styleBlockRe.Matches(contents).Count > 0 || linkRe.Matches(contents).Count > 0;
        }
    }
}
