using System;
using System.Drawing;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Reads and sets the scroll position of an AggiornoRichTextBox, in pixels of its text.
    /// </summary>
    public class AggiornoCtlMsg
    {
        private readonly AggiornoRichTextBox box;

        public AggiornoCtlMsg(AggiornoRichTextBox box)
        {
            this.box = box;
        }

        /// <summary>
        /// The text scrolled out on the left, in pixels.
        /// </summary>
        public int HScrollPos
        {
            get { return Math.Max(0, -box.GetPositionFromCharIndex(0).X); }
        }

        /// <summary>
        /// The text scrolled out above, in pixels.
        /// </summary>
        public int VScrollPos
        {
            get { return Math.Max(0, -box.GetPositionFromCharIndex(0).Y); }
        }

        /// <summary>
        /// The position while the thumb is dragged: the text follows the thumb, so it is where
        /// the text stands.
        /// </summary>
        public int HScrollTrackPos
        {
            get { return HScrollPos; }
        }

        public int VScrollTrackPos
        {
            get { return VScrollPos; }
        }

        /// <summary>
        /// Scrolls the text so that the point (x, y) of the text is at the top left, as near as
        /// whole lines and characters allow.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            if (box.TextLength == 0)
            {
                return;
            }
            Point origin = box.GetPositionFromCharIndex(0);
            int line = Math.Min(y / Math.Max(1, box.Font.Height), Math.Max(0, box.Lines.Length - 1));
            int index = box.GetCharIndexFromPosition(new Point(x + origin.X, box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(line)).Y));
            int start = box.SelectionStart;
            int length = box.SelectionLength;
            // The caret goes to the end first, so that scrolling back to it brings its line to
            // the top.
            box.Select(box.TextLength, 0);
            box.ScrollToCaret();
            box.Select(index, 0);
            box.ScrollToCaret();
            box.Select(start, length);
        }
    }
}
