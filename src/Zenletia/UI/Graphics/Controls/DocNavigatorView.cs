using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// The frame a DocNavigator draws over its thumbnail for the visible part of the document:
    /// the part of the thumbnail under it, covered by its back color as opaque as Opacity says
    /// (0 to 100), and a border.
    /// </summary>
    public class DocNavigatorView : Panel
    {
        private Color borderColor = Color.Red;
        private int borderWidth = 1;
        private bool dragging;
        private int opacity;

        public DocNavigatorView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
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

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            Invalidate();
        }

        /// <summary>
        /// The thumbnail under the frame is drawn by the frame itself, as the DocNavigator shows
        /// it (stretched over its client area); then the back color over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            PictureBox thumbnail = Parent as PictureBox;
            if (thumbnail != null && thumbnail.Image != null)
            {
                e.Graphics.Clear(thumbnail.BackColor);
                e.Graphics.DrawImage(thumbnail.Image, new Rectangle(-Left, -Top, thumbnail.ClientSize.Width, thumbnail.ClientSize.Height));
                using (Brush brush = new SolidBrush(Color.FromArgb(opacity * 255 / 100, BackColor)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            else
            {
                base.OnPaintBackground(e);
            }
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
