using System;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public abstract class AbstractTextEditor
    {
        public bool SearchLinkToStylesheetInContents(string contents, string relativeReference)
        {
            // All regex metacharacters in the path, including backslashes and dots, are escaped
            // so that the path is matched literally.
            var escapedReference = Regex.Escape(relativeReference);
            // The (.*\n)* groups let a match span several lines, because '.' does not match a
            // newline.
            Regex styleBlockRe = new Regex(String.Format(@"\<style.*\>(.*\n)*.*\@import\ *url\ *\(\ *[""']{0}[""']\ *\)(.*\n)*.*\</style\>", escapedReference), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
            Regex linkRe = new Regex(String.Format(@"\<link\ *(.*\n)*.*\ *href\ *=\ *[""']{0}[""'](.*\n)*.*\>", escapedReference), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
            return styleBlockRe.Matches(contents).Count > 0 || linkRe.Matches(contents).Count > 0;
        }
    }
}
