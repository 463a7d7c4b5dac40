/*
 * Looks up user-facing texts by key in a table read once from an embedded resource and cached in a
 * static field that all instances share. GetFormattedString passes the found text, or the key
 * itself, through string.Format.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Zenletia.Aggiorno.SharedCommon.UserMessages
{
    /// <summary>
    /// The message table embedded beside this class (UserMessages.txt, "Key=Text" lines). A key
    /// the table lacks is shown as it is.
    /// </summary>
    public class UserMessages : IUserMessages
    {
        private const string ResourceName = "Zenletia.Aggiorno.SharedCommon.UserMessages.UserMessages.txt";

        private static Dictionary<string, string> texts;

        public string GetString(string key)
        {
            string text;
            // A missing key gives back the key itself, so a lookup never yields null for a key it
            // was given.
            return Texts.TryGetValue(key, out text) ? text : key;
        }

        public string GetFormattedString(string key, params string[] formatArgs)
        {
            // A null formatArgs is replaced by an empty array.
            return string.Format(GetString(key), formatArgs ?? new string[0]);
        }

        private static Dictionary<string, string> Texts
        {
            get
            {
                if (texts == null)
                {
                    var table = new Dictionary<string, string>();
                    using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName)))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            int separator = line.IndexOf('=');
                            // Skips comment lines and lines with no key before the first '='. For
                            // "A=b=c" the key is A and the text is b=c. A repeated key keeps its
                            // last text.
                            if (!line.StartsWith("#") && separator > 0)
                                table[line.Substring(0, separator)] = line.Substring(separator + 1);
                        }
                    }
                    texts = table;
                }
                return texts;
            }
        }
    }
}
