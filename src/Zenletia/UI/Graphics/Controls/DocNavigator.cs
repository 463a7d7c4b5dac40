/*
 * Shows a scaled preview of an AggiornoRichTextBox with a draggable viewport rectangle,
 * docNavigatorView, that both follows and drives the document's scroll position. Assigning
 * Document hooks the document's scroll, key, wheel and size events, which move and size the
 * rectangle through SetMagnifierPosition and DocumentContainer_SizeChanged. Clicks and drags on
 * the navigator move the rectangle, and its LocationChanged handler scrolls the document through
 * SetDocumentScroll. Each direction detaches the other direction's handlers while it updates, so a
 * change does not echo back. CreateThumbnail renders the document's text into a metafile with
 * EM_FORMATRANGE and shrinks it to the control's size.
 */
namespace Zenletia.UI.Graphics.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class DocNavigator : PictureBox
    {
        const int WM_USER = 0x0400;
        /// <summary>
        /// WM_USER 0x0400 is 1024, so this message id is 1081.
        /// </summary>
        const int EM_FORMATRANGE = WM_USER + 57;

        private DocNavigatorView docNavigatorView;

        [DllImport("USER32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public DocNavigator()
        {
            // This must run first: the lines below dereference docNavigatorView, which
            // InitializeComponent creates.
            InitializeComponent();

            SizeMode = PictureBoxSizeMode.StretchImage;
            BackColor = Color.White;
            // The rectangle stays hidden until DocumentContainer_SizeChanged gives it a size
            // relative to the document and shows it again.
            docNavigatorView.Visible = false;
            this.AllowDrop = true;

            // Pressing on the rectangle starts a drag, and DragOver then moves it under the
            // cursor.
            docNavigatorView.MouseDown += new MouseEventHandler(docNavigatorView_MouseDown);
            this.DragOver += new DragEventHandler(DocNavigator_DragOver);
            this.QueryContinueDrag += new QueryContinueDragEventHandler(DocNavigator_QueryContinueDrag);
            this.GiveFeedback += new GiveFeedbackEventHandler(DocNavigator_GiveFeedback);
        }

        private void DocNavigator_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // A hand cursor replaces the standard drag-and-drop cursors for the whole drag.
            e.UseDefaultCursors = false;
            Cursor.Current = System.Windows.Forms.Cursors.Hand;
        }

        private void DocNavigator_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Dropping or cancelling ends the drag and clears the flag, so DragOver stops moving
            // the rectangle.
            dragging = (e.Action == DragAction.Continue);
        }

        private void docNavigatorView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // DoDragDrop does not return until the drag ends, so the flag covers the whole drag
            // and is cleared afterwards.
            dragging = true;
            DoDragDrop(sender, DragDropEffects.Copy);
            dragging = false;
        }

        private bool dragging;
        private int lastX, lastY;

        private void DocNavigator_DragOver(object sender, DragEventArgs e)
        {
            if (dragging)
            {
                if (e.X != lastX || e.Y != lastY)
                {
                    // Drag coordinates arrive in screen space. Subtracting half the rectangle's
                    // size centres it on the cursor: a 117x77 rectangle with the cursor at client
                    // (100, 50) lands at (42, 12). Setting Location raises LocationChanged, which
                    // scrolls the document to match.
                    Point p = this.PointToClient(new Point(e.X, e.Y));
                    p.X -= docNavigatorView.Width / 2;
                    p.Y -= docNavigatorView.Height / 2;
                    docNavigatorView.Location = p;

                    // Pending messages are processed so the moved rectangle and the scrolled
                    // document repaint during the drag loop.
                    Application.DoEvents();
                }
            }
        }

        private AggiornoRichTextBox document;

        public DocNavigatorView DocNavigatorView
        {
            get { return docNavigatorView; }
            set { docNavigatorView = value; }
        }

        private AggiornoCtlMsg docMsgManger;

        public AggiornoRichTextBox Document
        {
            get { return document; }
            set
            {
                document = value;
                if (!DesignMode && document != null)
                {
                    // docMsgManger reads the document's scroll and track positions and scrolls it;
                    // every handler below depends on it, so events must not fire before Document
                    // is set.
                    docMsgManger = new AggiornoCtlMsg(this.document);

                    document.Top = 0;
                    document.Left = 0;
                    document.BackColor = Color.White;

                    // Each handler is removed before it is added, so assigning the same box again
                    // never attaches a handler twice.
                    this.document.KeyDown -= new KeyEventHandler(DocumentContainer_KeyDown);
                    this.document.KeyDown += new KeyEventHandler(DocumentContainer_KeyDown);

                    this.document.VerticalScroll -= new ScrollEventHandler(document_Scroll);
                    this.document.VerticalScroll += new ScrollEventHandler(document_Scroll);

                    this.document.HorizontalScroll -= new ScrollEventHandler(document_Scroll);
                    this.document.HorizontalScroll += new ScrollEventHandler(document_Scroll);

                    this.document.MouseWheel -= new MouseEventHandler(Document_MouseWheel);
                    this.document.MouseWheel += new MouseEventHandler(Document_MouseWheel);

                    this.document.SizeChanged -= new EventHandler(DocumentContainer_SizeChanged);
                    this.document.SizeChanged += new EventHandler(DocumentContainer_SizeChanged);

                    this.MouseClick -= new MouseEventHandler(DocNavigator_MouseClick);
                    this.MouseClick += new MouseEventHandler(DocNavigator_MouseClick);

                    docNavigatorView.Top = 0;
                    docNavigatorView.Left = 0;

                    this.docNavigatorView.LocationChanged -= new EventHandler(DocNavigatorView_LocationChanged);
                    this.docNavigatorView.LocationChanged += new EventHandler(DocNavigatorView_LocationChanged);
                }
            }
        }

        /// <summary>
        /// When the navigator itself is the sender, x and y are already navigator coordinates.
        /// Otherwise they are document scroll positions scaled by navigator size over document
        /// size: a scroll of 600 in a 1200-wide document on a 204-wide navigator gives x = 102.
        /// LocationChanged is detached during the move, so placing the rectangle does not scroll
        /// the document back.
        /// </summary>
        private void SetMagnifierPosition(object sender, int x, int y)
        {
            this.SuspendLayout();
            docNavigatorView.SuspendLayout();

            docNavigatorView.LocationChanged -= new EventHandler(DocNavigatorView_LocationChanged);
            if (sender == this)
            {
                docNavigatorView.Location = new Point(x, y);
            }
            else
            {
                x = Math.Abs(x) * this.Width / document.MaxWidth;
                y = Math.Abs(y) * this.Height / document.MaxHeight;
                docNavigatorView.Location = new Point(x, y);
            }
            docNavigatorView.LocationChanged += new EventHandler(DocNavigatorView_LocationChanged);
            docNavigatorView.ResumeLayout(true);

            this.ResumeLayout(true);
        }

        private void document_Scroll(object sender, ScrollEventArgs e)
        {
            int xPos, yPos;
            xPos = docMsgManger.HScrollPos;
            yPos = docMsgManger.VScrollPos;
            // Only the axis being scrolled is refreshed. While the thumb is dragged, its track
            // position is read, because the committed scroll position has not moved yet.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                xPos = (e.Type == ScrollEventType.ThumbTrack) ? docMsgManger.HScrollTrackPos : docMsgManger.HScrollPos;
            }
            else
            {
                yPos = (e.Type == ScrollEventType.ThumbTrack) ? docMsgManger.VScrollTrackPos : docMsgManger.VScrollPos;
            }
            SetMagnifierPosition(sender, xPos, yPos);
        }

        private void DocumentContainer_KeyDown(object sender, KeyEventArgs e)
        {
            // Pending messages are processed before the scroll positions are read, so they reflect
            // the key that was just pressed.
            Application.DoEvents();
            SetMagnifierPosition(sender, docMsgManger.HScrollPos, docMsgManger.VScrollPos);
        }

        private void Document_MouseWheel(object sender, MouseEventArgs e)
        {
            DoDocumentMouseWheel(sender);
        }

        protected void DoDocumentMouseWheel(object sender)
        {
            SetMagnifierPosition(sender, docMsgManger.HScrollPos, docMsgManger.VScrollPos);
        }

        /// <summary>
        /// The rectangle is sized as the visible share of the document: a 400-wide document box
        /// with a MaxWidth of 1200 on a 204-wide navigator gives 68. Hiding it during the change
        /// avoids drawing it at an intermediate size.
        /// </summary>
        private void DocumentContainer_SizeChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            docNavigatorView.Visible = false;
            docNavigatorView.Width = document.Width * this.Width / document.MaxWidth;
            docNavigatorView.Height = document.Height * this.Height / document.MaxHeight;
            docNavigatorView.Visible = true;
            this.ResumeLayout(true);
        }

        private void DocNavigatorView_LocationChanged(object sender, EventArgs e)
        {
            SetDocumentScroll((sender as Control).Location);
        }

        /// <summary>
        /// Scrolls the document to a point in document coordinates, then resizes the rectangle. The
        /// null arguments are safe here because DocumentContainer_SizeChanged does not use them.
        /// </summary>
        public void MapPoint(int x, int y)
        {
            docMsgManger.ScrollTo(x, y);
            DocumentContainer_SizeChanged(null, null);
        }

        /// <summary>
        /// This is the inverse of the mapping in SetMagnifierPosition: x = 102 on a 204-wide
        /// navigator with a MaxWidth of 1200 scrolls to 600. Scroll and size handlers are detached
        /// so this scroll does not move the rectangle again.
        /// </summary>
        private void SetDocumentScroll(Point location)
        {
            this.document.VerticalScroll -= new ScrollEventHandler(document_Scroll);
            this.document.HorizontalScroll -= new ScrollEventHandler(document_Scroll);
            this.document.SizeChanged -= new EventHandler(DocumentContainer_SizeChanged);

            location.X = Math.Abs(location.X) * document.MaxWidth / this.Width;
            location.Y = Math.Abs(location.Y) * document.MaxHeight / this.Height;

            docMsgManger.ScrollTo(location.X, location.Y);

            this.document.SizeChanged += new EventHandler(DocumentContainer_SizeChanged);
            this.document.HorizontalScroll += new ScrollEventHandler(document_Scroll);
            this.document.VerticalScroll += new ScrollEventHandler(document_Scroll);
        }

        private void DocNavigator_MouseClick(object sender, MouseEventArgs e)
        {
            DoMouseClick(sender, e.Location);
        }

        /// <summary>
        /// Mouse manejador independiente
        /// </summary>
        protected void DoMouseClick(object sender, Point location)
        {
            // The click point becomes the rectangle's top-left corner, not its centre.
            // SetMagnifierPosition suppresses LocationChanged, so the document has to be scrolled
            // explicitly on the next line.
            SetMagnifierPosition(sender, location.X, location.Y);
            SetDocumentScroll(location);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // If the base paint throws, the image is replaced with the cached placeholder, which
            // later paints can draw.
            try
            {
                base.OnPaint(pe);
            }
            catch
            {
                Image = CreateErrorImage();
            }
            // The rectangle is invalidated so it redraws over the preview.
            this.docNavigatorView.Invalidate();
        }

        Graphics SetGraphicsProperties(Graphics _graphics)
        {
            // SourceCopy overwrites target pixels instead of blending. The same Graphics is
            // returned so the call can wrap a creation expression.
            _graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            _graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            _graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            return _graphics;
        }

        Image errorImage = null;

        Image CreateErrorImage()
        {
            // The resource is loaded on first use and reused after that.
            if (errorImage == null)
                errorImage = Zenletia.UI.Graphics.Properties.Resources.NoPreview;
            return errorImage;
        }

        public Image CreateThumbnail()
        {
            Image thumbnailImage = null;
            try
            {
                // An empty document leaves the result null; only failures during rendering yield
                // the placeholder.
                if (document.TextLength > 0)
                {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {
                        // The requested range is at least minTextLength characters long, even for
                        // shorter documents.
                        int textLength = Math.Max(document.TextLength, minTextLength);

                        using (Graphics graphics = SetGraphicsProperties(this.CreateGraphics()))
                        {
                            IntPtr hdc = graphics.GetHdc();

                            using (Metafile metafile = new Metafile(stream, hdc))
                            {
                                // The DC is only the reference of the new metafile: it is released
                                // at once, as GDI+ under Mono cannot free a graphics whose DC is
                                // still held.
                                graphics.ReleaseHdc(hdc);
                                using (Graphics g = SetGraphicsProperties(Graphics.FromImage(metafile)))
                                {
                                    // The whole document area is drawn from character 0, with Draw
                                    // multiplying every coordinate by 15.
                                    this.Draw(0, textLength, g, 0, 0, document.MaxWidth, document.MaxHeight, 15);
                                }

                                //Codigo para escalar segun la imagen
                                fixedWidth = metafile.Width / metafile.Height;
                                // These are integer ratios, so the longer side is scaled by a
                                // whole factor and the shorter side keeps the control's size. A
                                // 800x2000 metafile gives width 0, which falls back to Width, and
                                // height 2000/800 = 2, so the thumbnail is Height * 2 tall.
                                fixedWidth = fixedWidth == 0 ? Width : Width * fixedWidth;
                                fixedHeight = metafile.Height / metafile.Width;
                                fixedHeight = fixedHeight == 0 ? Height : Height * fixedHeight;

                                thumbnailImage = metafile.GetThumbnailImage(fixedWidth, fixedHeight, null,
                                                                                             IntPtr.Zero);
                            }
                        }
                    }
                }
            }
            catch
            {
                thumbnailImage = CreateErrorImage();
            }

            return thumbnailImage;
        }

        private int fixedWidth;
        private int fixedHeight;

        /// <summary>
        /// These three structs mirror the Win32 layouts that EM_FORMATRANGE expects. Sequential
        /// layout keeps the field order for marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct CHARRANGE
        {
            public Int32 cpMin;
            public Int32 cpMax;
        };

        [StructLayout(LayoutKind.Sequential)]
        struct FORMATRANGE
        {
            public IntPtr hdc;               // DC to draw on
            public IntPtr hdcTarget;         // DC to measure on
            public RECT rc;                  // area to draw in
            public RECT rcPage;              // complete page area, provided to help support
            // complex page layouts (i.e. side by side pages)
            public CHARRANGE chrg;           // Specify the text range to Format
        };

        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left;    //left Coordinate of the rectangle. 
            public int Top;     //top Coordinate of the rectangle. 
            public int Right;   //right Coordinate of the rectangle. 
            public int Bottom;  //bottom Coordinate of the rectangle.
        }

        /// <param name="charFrom">caracter de inicio</param>
        /// <param name="charTo">caracter final</param>
        /// <param name="x">ubicacion width en la hoja</param>
        /// <param name="y">ubicacion height en la hoja</param>
        /// <param name="x1">ancho del texto</param>
        /// <param name="y1">alto del texto</param>
        int Draw(int charFrom, int charTo, Graphics g, int x, int y, int x1, int y1, double conversion)
        {
            // The drawing area and the page use the same scaled rectangle: x1 = 1200 becomes Right
            // = 18000 when conversion is 15.
            RECT rcArea;
            rcArea.Top = (int)(y * conversion);
            rcArea.Bottom = (int)(y1 * conversion);
            rcArea.Left = (int)(x * conversion);
            rcArea.Right = (int)(x1 * conversion);

            RECT rcPage;
            rcPage.Top = (int)(y * conversion);
            rcPage.Bottom = (int)(y1 * conversion);
            rcPage.Left = (int)(x * conversion);
            rcPage.Right = (int)(x1 * conversion);

            IntPtr hdc = g.GetHdc();
            FORMATRANGE fmtRange = new FORMATRANGE();
            fmtRange.chrg.cpMax = charTo;  //Indicate character from to character to 
            fmtRange.chrg.cpMin = charFrom;
            fmtRange.hdc = hdc;
            // One device context serves both to draw the text and to measure it.
            fmtRange.hdcTarget = hdc;
            fmtRange.rc = rcArea;
            fmtRange.rcPage = rcPage;

            IntPtr res = IntPtr.Zero;
            IntPtr wparam = IntPtr.Zero;
            // A nonzero wParam asks the control to render the range, not just measure it.
            wparam = new IntPtr(1);

            IntPtr lparam = IntPtr.Zero;
            // The struct is copied to unmanaged memory because the message carries a pointer. It
            // is freed only after the synchronous SendMessage returns.
            lparam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
            Marshal.StructureToPtr(fmtRange, lparam, false);
            res = SendMessage(document.Handle, EM_FORMATRANGE, wparam, lparam);

            Marshal.FreeCoTaskMem(lparam);
            g.ReleaseHdc(hdc);
            // The result is the index of the first character that did not fit; CreateThumbnail
            // ignores it.
            return res.ToInt32();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the minimum character count requested when rendering the thumbnail.
        /// </summary>
        private const int minTextLength = 5000;

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.docNavigatorView = new Zenletia.UI.Graphics.Controls.DocNavigatorView();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // docNavigatorView
            // 
            this.docNavigatorView.AutoScroll = true;
            this.docNavigatorView.BackColor = System.Drawing.SystemColors.Control;
            this.docNavigatorView.BorderColor = System.Drawing.Color.Red;
            this.docNavigatorView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.docNavigatorView.BorderWidth = 2;
            this.docNavigatorView.Dragging = false;
            this.docNavigatorView.Location = new System.Drawing.Point(3, 3);
            this.docNavigatorView.Name = "docNavigatorView";
            this.docNavigatorView.Opacity = 0;
            this.docNavigatorView.Size = new System.Drawing.Size(117, 77);
            this.docNavigatorView.TabIndex = 0;
            // 
            // DocNavigator
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.docNavigatorView);
            this.Size = new System.Drawing.Size(204, 241);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
