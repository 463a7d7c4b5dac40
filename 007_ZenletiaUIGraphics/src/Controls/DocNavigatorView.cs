using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// The frame a DocNavigator draws over its thumbnail for the visible part of the document:
    /// a border, and a fill as opaque as Opacity says (0 to 100).
    /// </summary>
    public class DocNavigatorView : Panel
    {
        private Color borderColor = Color.Red;
        private int borderWidth = 1;
        private bool dragging;
        private int opacity;

        public DocNavigatorView()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool Dragging
        {
            get { return dragging; }
            set { dragging = value; }
        }

        public int Opacity
        {
            get { return opacity; }
            set { opacity = value; Invalidate(); }
        }

        /// <summary>
        /// The fill lets the thumbnail under it show through as Opacity says.
        /// </summary>
        public override Color BackColor
        {
            get { return Color.FromArgb(opacity * 255 / 100, base.BackColor); }
            set { base.BackColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(borderColor, borderWidth))
            {
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
