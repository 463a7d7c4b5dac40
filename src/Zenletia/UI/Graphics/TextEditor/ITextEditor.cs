using System.Drawing;

namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// The text of a pattern editor, as the context menu actions change it. Lines and columns start
    /// at zero; a range's end column is the first column after it.
    /// </summary>
    public interface ITextEditor
    {
        string Text { get; set; }

        /// <summary>
        /// The line (X) and column (Y) of a character index of the text.
        /// </summary>
        Point GetPointFromAbsolutePosition(int position);

        /// <summary>
        /// Replaces the text of the range with its content.
        /// </summary>
        void Replace(TextRange range);

        /// <summary>
        /// Replaces length characters from start with text, selecting the new text when asked.
        /// </summary>
        void Replace(int start, int length, string text, bool selectText);
    }
}
