using System.Windows.Forms;
using System.Drawing;
using Zenletia.UI.Graphics.Classes;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// A TabPage class that allows to set a Thumbnail image to be displayed as Tab Title when
    /// the Form is in Preview mode.
    /// </summary>
    class AggiornoTabPage : TabPage
    {
        /// <summary>
        /// Per-file information for the change shown on this page.
        /// </summary>
        private ExplainFileInfo info;
        public ExplainFileInfo Info
        {
            get { return info; }
            set { info = value; }
        }


        /// <summary>
        /// Both thumbnails are only stored here; nothing in this class draws them.
        /// </summary>
        private Image beforeThumbnail;
        public Image BeforeThumbnail
        {
            get { return beforeThumbnail; }
            set { beforeThumbnail = value; }
        }
        private Image afterThumbnail;
        public Image AfterThumbnail
        {
            get { return afterThumbnail; }
            set { afterThumbnail = value; }
        }
        /// <summary>
        /// Each page keeps its own Navigation, so paging through changes on one tab does not move
        /// the position on another.
        /// </summary>
        private Navigation navigation;
        public Navigation Navigation
        {
            get { return navigation; }
            set { navigation = value; }
        }
    }
}
