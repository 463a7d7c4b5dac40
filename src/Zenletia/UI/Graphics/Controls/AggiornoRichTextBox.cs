using System;
using System.Drawing;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Rich text box that highlights and strikes out ranges given by line and column, tells
    /// when its scroll bars are used, and knows the full size of its scrollable text.
    /// </summary>
    public class AggiornoRichTextBox : RichTextBox
    {
        private const int WM_HSCROLL = 0x114;
        private const int WM_VSCROLL = 0x115;

        /// <summary>
        /// Raised when the vertical scroll bar is used.
        /// </summary>
        public event ScrollEventHandler VerticalScroll;

        /// <summary>
        /// Raised when the horizontal scroll bar is used.
        /// </summary>
        public event ScrollEventHandler HorizontalScroll;

        /// <summary>
        /// Gives the range a back color. Lines and columns start at 1, the end column is not
        /// included.
        /// </summary>
        public void Highlight(IRangeType range, Color color)
        {
            SelectRange(range);
            SelectionBackColor = color;
            DeselectAll();
        }

        /// <summary>
        /// Strikes the text of the range out, keeping its font otherwise.
        /// </summary>
        public void Strikeout(IRangeType range)
        {
            SelectRange(range);
            Font font = SelectionFont != null ? SelectionFont : Font;
            SelectionFont = new Font(font, font.Style | FontStyle.Strikeout);
            DeselectAll();
        }

        private void SelectRange(IRangeType range)
        {
            int start = GetFirstCharIndexFromLine(range.StartLine - 1) + range.StartColumn - 1;
            int end = GetFirstCharIndexFromLine(range.EndLine - 1) + range.EndColumn - 1;
            Select(Math.Max(0, start), Math.Max(0, end - start));
        }

        /// <summary>
        /// Width of the whole text in pixels, the widest line included; at least the visible width.
        /// </summary>
        public int MaxWidth
        {
            get
            {
                int origin = GetPositionFromCharIndex(0).X;
                int width = ClientSize.Width;
                string[] lines = Lines;
                for (int line = 0; line < lines.Length; line++)
                {
                    int end = GetFirstCharIndexFromLine(line) + lines[line].Length;
                    width = Math.Max(width, GetPositionFromCharIndex(end).X - origin + Font.Height);
                }
                return width;
            }
        }

        /// <summary>
        /// Height of the whole text in pixels; at least the visible height.
        /// </summary>
        public int MaxHeight
        {
            get
            {
                int height = GetPositionFromCharIndex(TextLength).Y - GetPositionFromCharIndex(0).Y + Font.Height;
                return Math.Max(ClientSize.Height, height);
            }
        }

        /// <summary>
        /// The formatted text is kept when the window is (re)created: the Mono text box starts
        /// the new window from the plain text, losing the colors.
        /// </summary>
        protected override void CreateHandle()
        {
            string rtf = Rtf;
            base.CreateHandle();
            if (Rtf != rtf)
            {
                Rtf = rtf;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_HSCROLL)
            {
                ScrollEventType type = (ScrollEventType)(m.WParam.ToInt64() & 0xFFFF);
                int position = (int)((m.WParam.ToInt64() >> 16) & 0xFFFF);
                if (m.Msg == WM_VSCROLL && VerticalScroll != null)
                {
                    VerticalScroll(this, new ScrollEventArgs(type, position, ScrollOrientation.VerticalScroll));
                }
                else if (m.Msg == WM_HSCROLL && HorizontalScroll != null)
                {
                    HorizontalScroll(this, new ScrollEventArgs(type, position, ScrollOrientation.HorizontalScroll));
                }
            }
        }
    }
}
