using System.Windows.Forms;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Property grid whose description pane height can be set.
    /// </summary>
    public class AggiornoPropertyGrid : PropertyGrid
    {
        private int descriptionHeight;

        /// <summary>
        /// Height of the description (help) pane under the grid.
        /// </summary>
        public int DescriptionHeight
        {
            get { return descriptionHeight; }
            set
            {
                descriptionHeight = value;
                foreach (Control control in Controls)
                {
                    // The help pane is the DocComment control of the .NET grid, and the panel
                    // docked at the bottom of the Mono grid.
                    if (control.GetType().Name == "DocComment" || (control.Dock == DockStyle.Bottom && !(control is Splitter)))
                    {
                        control.Height = value;
                    }
                }
            }
        }

        /// <summary>
        /// Setting no item leaves the selection as it is: the Mono grid throws on null.
        /// </summary>
        public new GridItem SelectedGridItem
        {
            get { return base.SelectedGridItem; }
            set
            {
                if (value != null)
                {
                    base.SelectedGridItem = value;
                }
            }
        }
    }
}
