/*
 * Holds shared static RTF state: a header, a color table mapped to 1-based positions, and a body.
 * SetRtfHeaderInit splits a document at its \colortbl group and stores that table and the
 * remaining text. SetRtfColorsProperties splits another document and compares its table with the
 * stored one. When they differ, it appends the new colors and rewrites that text's color
 * references before storing the text as the body. SetRtfHeaderInit must run first, because the
 * merge reads the stored table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.UI.Graphics.Controls
{
    public static class RtfManager
    {
        public static string _HEAD = string.Empty;

        private static string _RTF;

        /// <summary>
        /// Keys are color entries with spaces and CRLF removed; values are their position in the
        /// table, starting at 1.
        /// </summary>
        public static IDictionary<string, int> _COLORS;

        /// <summary>
        /// Gets the RTF body without its closing brace.
        /// </summary>
        public static string Rtf
        {
            get {

                // Everything from the last closing brace onward is cut, then whitespace is
                // trimmed; this throws if neither setter has stored a body yet.
                return _RTF.Substring(0, _RTF.LastIndexOf(@"}")).Trim();

            }
        }


        #region Setter of Properties

        public static void SetRtfHeaderInit(string rtfText) {


            SetPrivateProperties(GetRtfProperties(rtfText));

        }

        /// <summary>
        /// Also overwrites _HEAD, and it replaces the body with this document's text after its
        /// color references have been remapped.
        /// </summary>
        public static void SetRtfColorsProperties(string rtfText) {

            Pair<string, string> properties = GetRtfProperties(rtfText);

            GetTableColors( properties.First, properties.Second);
        }

        #endregion

        #region Private Methods

        private static Pair<string, string> GetRtfProperties(string rtfText) {

            string BeginRtfTableColorsString = @"\colortbl";
            int BeginRtfIndex = rtfText.IndexOf(BeginRtfTableColorsString);
            
            // The header keeps the text through \colortbl plus one following character (the
            // keyword is 9 characters long, hence 10). With no \colortbl the index is -1, so the
            // header becomes the first 9 characters.
            _HEAD = rtfText.Substring(0, BeginRtfIndex + 10);
            if (BeginRtfIndex < 0)
            {
                // With no table, the colors part is empty, which gives an empty dictionary, and
                // the body is whatever follows the header.
                return new Pair<string, string>(string.Empty, rtfText.Remove(0, _HEAD.Length));
            }

            int EndRtfIndex = rtfText.IndexOf("}", BeginRtfIndex);
            // This skips the keyword and one separator, so colorText holds the entries up to the
            // first closing brace after \colortbl, and text is everything after that brace.
            BeginRtfIndex = BeginRtfIndex + BeginRtfTableColorsString.Length + 1;
            string text = rtfText.Remove(0, EndRtfIndex + 1);
            string colorText = rtfText.Substring(BeginRtfIndex, EndRtfIndex - BeginRtfIndex);

            return new Pair<string, string>(colorText, text);

        }

        private static void SetPrivateProperties(Pair<string, string> properties)
        {
            
            _COLORS = GetTableColors(properties.First);
            _RTF = properties.Second;
        }

        private static IDictionary<string, int> GetTableColors(string colorText)
        {

            return ColorsToDictionary(colorText);

        }

        private static void GetTableColors(string colorText, string text)
        {

            AppendSchemaToColorsStructure(colorText, text);
        }

        #endregion
        /// <summary>
        /// Convert a string  separated by semi colon , in a Dictionary that represent the table colors
        /// </summary>
        private static IDictionary<string, int> ColorsToDictionary(string colorText)
        {
            string Separator = ";";
            // Spacing and line breaks are stripped, so the same color written differently maps to
            // one key.
            colorText = colorText.Replace(" ", string.Empty);
            colorText = colorText.Replace("\r\n", string.Empty);


            var result = new Dictionary<string, int>();

            string[] colors = colorText.Split(Separator.ToCharArray());

                // The piece after the last semicolon is skipped. For example,
                // ";\red0\green0\blue0;" splits into "", "\red0\green0\blue0" and "", giving ""→1
                // and "\red0\green0\blue0"→2. A repeated color makes Add throw.
                for (int i = 0; i < colors.Length-1; i++)
                {
                    result.Add(colors[i], i + 1);
                }
             
            return result;
        }

        /// <summary>
        /// Convert a List of colors in a structure used for RTF File
        /// </summary>
        private static void AppendSchemaToColorsStructure(string colorText, string text) {


           var table = ColorsToDictionary(colorText);

           // Rewriting happens only when some color is missing from the stored table or sits at a
           // different index there.
           if (!IsCorrectTableColors(table))
           {
               text = FixRtfColors(text,table);
           }

           _RTF = text;


        }

        /// <summary>
        /// Fix the Colors Indexes References in the Text
        /// </summary>
        private static string FixRtfColors(string text, IDictionary<string, int> newColors) {

            string newIndexReference = string.Empty;

            List<string> newKeys = new List<string>(newColors.Keys);


            text = ApplyColorChanges.PrepareTemporalVariables(newColors.Keys.Count, text);

            for (int i = 0; i < newColors.Keys.Count; i++)
            {
                string color = newKeys[i];

                // An unknown color is appended with the next number, so with 3 stored colors a new
                // one becomes 4; this grows the shared table as a side effect.
                if (!_COLORS.ContainsKey(color))
                {
                    _COLORS.Add(color, _COLORS.Count + 1);
                    newIndexReference = (_COLORS.Count).ToString();
                   
                
                }
                else {

                    newIndexReference = _COLORS[color].ToString();
                
                
                }

                // References to the color's index in the incoming document become \cf plus its
                // index in the stored table.
                text = ApplyColorChanges.ApplySustitution(newColors[color].ToString(),string.Format(@"\cf{0}", newIndexReference), text);

            }


            return text;


        }

        private static bool IsCorrectTableColors(IDictionary<string, int> newColors)
        {
            var result = true;


            List<string> newKeys = new List<string>(newColors.Keys);

            for (int i = 0; i < newColors.Keys.Count; i++)
            {
                string color = newKeys[i];
                int index = newColors[color];

                // Using & instead of && still visits every color, and an empty table counts as
                // matching. This step reads _COLORS, which SetRtfHeaderInit sets.
                result = result & (_COLORS.ContainsKey(color) && (_COLORS[color] == index));

            }


            return result;

        }

        

    }
}
