/*
 * Loads RTF text into an AggiornoRichTextBox and then colours the ranges of each change reported
 * by a Navigation. CreateHighlights sets the text first, so the highlight ranges apply to that
 * text. HighlightChanges then reads every change in turn. It marks the input range in old view or
 * the output range in any other view.
 */
using Zenletia.UI.Graphics.Controls;
using Zenletia.Aggiorno.Navigation;
using System.Drawing;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes
{
    public static class HighlightingUtils
    {
        /// <summary>
        /// The Rtf must be assigned before highlighting, since a later assignment would replace the
        /// coloured text.
        /// </summary>
        public static void CreateHighlights(AggiornoRichTextBox box, string rtfCode, Navigation navigation, ExplainKind explain, Color highlightColor)
        {
            box.Rtf = rtfCode;
            HighlightingUtils.HighlightChanges(navigation, explain, box, highlightColor);
        }

        private static void HighlightChanges(Navigation navigation, ExplainKind explain, AggiornoRichTextBox box, Color highlightColor)
        {
            int index = 0;
            // The loop runs Length times and calls MoveNext before each read, so the first change
            // is read only after one advance.
            while (index < navigation.Length)
            {
                index += 1;
                navigation.MoveNext();
                
                // Old view colours the input side. A zero-length input range is skipped, because
                // there is nothing in the old text to mark.
                if (explain == ExplainKind.Old)
                {
                    if (!(HighlightingUtils.IsPoint(navigation.Input)))
                    {
                        box.Highlight(navigation.Input, highlightColor);
                    }
                    
                    continue;
                }

                box.Highlight(navigation.Output, highlightColor);
                // A change whose category matches Delete, ignoring case under the current culture,
                // is also struck out in the output.
                if ((string.Compare(navigation.Category, Aggiorno.Navigation.ChangeCategory.Delete, true, System.Globalization.CultureInfo.CurrentCulture) == 0))
                {
                    box.Strikeout(navigation.Output);
                }
            }
        }

        /// <summary>
        /// True when start and end share both line and column, meaning the range covers no
        /// characters.
        /// </summary>
        private static bool IsPoint(IRangeType range)
        {
            return ((range.StartLine == range.EndLine) && (range.StartColumn == range.EndColumn));
        }

 
    }
}
