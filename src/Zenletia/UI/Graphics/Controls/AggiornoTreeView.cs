/*
 * Owner-draws the whole row of each node, with white fill, grey text for disabled
 * AggiornoTreeNodes and a red border around the selected node. It refuses selection of disabled
 * nodes. It shows each node's ToolTipText when the mouse moves onto a new node. Sibling navigation
 * helpers walk from the selected node to the nearest or farthest enabled sibling. Scrollbar
 * visibility is read from the window style bits through GetWindowLong, and ImagePosition uses it
 * to place images left of a vertical scrollbar.
 */
namespace Zenletia.UI.Graphics.Controls
{
    using Zenletia.Aggiorno.Navigation;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Zenletia.Aggiorno;
    using System.Runtime.InteropServices;
    
    public class AggiornoTreeView : TreeView
	{
		#region Constants

		public const int GWL_STYLE = -16; // sets a new window style
		public const int WS_HSCROLL = 0x100000; // window has a horizontal scrollbar
		public const int WS_VSCROLL = 0x200000; // window has a vertical scrollbar

		private const bool drawImage = false;

		#endregion

		#region Members

		#region System

		private System.ComponentModel.IContainer components;

		#endregion

		#region Custom

		private Image plusImage, minusImage;
		private ToolTip toolTip;
		/// <summary>
		/// The node the tooltip text was last set for, so moving within one node does not reset the
		/// tooltip.
		/// </summary>
		private TreeNode oldNode;

		#endregion

		#endregion

		// Methods that represent shell functions
		// Declarations must specify the entry point name and module name.
		[DllImport("user32.dll", EntryPoint = "GetWindowLong",
		 CharSet = CharSet.Auto)]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		#region Components.

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// AggiornoTreeView
			// 
			this.ResumeLayout(false);
        }
        #endregion

        #region Constructors

        public AggiornoTreeView()
		{
			// nothing to do here, get out fast!
			if (this.DesignMode) return;
			
			// OwnerDrawAll sends every node through OnDrawNode, which paints the full row itself.
			base.DrawMode = TreeViewDrawMode.OwnerDrawAll;

            minusImage = Properties.Resources.Minus16x16;
            plusImage = Properties.Resources.Plus16x16;

			// The tooltip starts inactive and is turned on only once the mouse enters a node. It
			// waits 1500 ms before showing and hides after 10000 ms.
			toolTip = new ToolTip();
			toolTip.InitialDelay = 1500;
			toolTip.Active = false;
			toolTip.UseFading = true;
			toolTip.UseAnimation = true;
			toolTip.AutoPopDelay = 10000;
			

		}


		#endregion

		#region Public Properties
		/// <summary>
		/// Re-declared read-only here; the constructor sets the mode through base instead.
		/// </summary>
		protected new TreeViewDrawMode DrawMode
		{
			get { return base.DrawMode; }
		}

		/// <summary>
		/// Determines if the TreeView has a horizontal scrollbar
		/// </summary>
		public bool HasHScroll
		{
			get
			{
				// Reads the current style bits of the window handle and tests the horizontal
				// scrollbar flag.
				int winstyl = Zenletia.UI.Graphics.Controls.AggiornoTreeView.GetWindowLong(this.Handle, Zenletia.UI.Graphics.Controls.AggiornoTreeView.GWL_STYLE);
				return ((winstyl & Zenletia.UI.Graphics.Controls.AggiornoTreeView.WS_HSCROLL) != 0);
			}
		}

		/// <summary>
		/// Determines if the TreeView has a vertical scrollbar
		/// </summary>
		public bool HasVScroll
		{
			get
			{
				int winstyl = Zenletia.UI.Graphics.Controls.AggiornoTreeView.GetWindowLong(this.Handle, Zenletia.UI.Graphics.Controls.AggiornoTreeView.GWL_STYLE);
				return ((winstyl & Zenletia.UI.Graphics.Controls.AggiornoTreeView.WS_VSCROLL) != 0);
			}
		}

		/// <summary>
		/// Draw images position X
		/// </summary>
		public int ImagePosition
		{
			get
			{
				// X offset for a 20-pixel image at the right edge, moved 18 more pixels left when
				// a vertical scrollbar takes space; for example, width 200 with a scrollbar gives
				// 200 - 20 - 18 = 162.
				return this.Width - 20 - (HasVScroll ? 18 : 0);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Redraws one node outside a paint cycle, on a new Graphics from CreateGraphics, with its
		/// bounds widened to the full client width to match how OnDrawNode fills whole rows.
		/// </summary>
		private void PrepareDrawNode(TreeNode node, TreeNodeStates state)
		{
			if(node != null)
			{
				Rectangle bound = node.Bounds;
				Rectangle rect = this.ClientRectangle;
				bound.X = rect.X;
				bound.Width = this.ClientRectangle.Width;
				this.OnDrawNode(new DrawTreeNodeEventArgs(this.CreateGraphics(), node, bound, state));
			}
		}

		/// <summary>
		/// Walks the siblings of the selected node, which must be an AggiornoTreeNode, backward or
		/// forward. It keeps the last enabled node seen and returns the selected node itself if
		/// none is found. With stopOnFirstAvailable it stops at the nearest enabled sibling;
		/// without it, it runs to the end and returns the farthest one. Example: siblings A
		/// (enabled), B (disabled), C (selected). Searching backward skips B and returns A either
		/// way.
		/// </summary>
		private AggiornoTreeNode GetNode(bool findPrevNode, bool stopOnFirstAvailable)
		{
			AggiornoTreeNode node = this.SelectedNode as AggiornoTreeNode;
			AggiornoTreeNode result = node;
			do
			{
			    node = (findPrevNode ? node.PrevNode : node.NextNode) as AggiornoTreeNode;
				result = (node != null) && node.Enabled ? node : result;
			}while (node != null && (!node.Enabled || !stopOnFirstAvailable));
			return result;
		}

		#endregion

		#region Internal Methods

		internal AggiornoTreeNode GetFirstAvailableNode()
        {
			return this.GetNode(true, false);
		}

		internal AggiornoTreeNode GetLastAvailableNode()
        {
            return this.GetNode(false, false);
        }

		internal AggiornoTreeNode GetPrevAvailableNode()
        {
            return this.GetNode(true, true);
        }

		internal AggiornoTreeNode GetNextAvailableNode()
        {
            return this.GetNode(false, true);
        }
        #endregion

        #region Event Handlers

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Redraws the selected node as selected after focus leaves, so its red border stays
            // visible.
            this.PrepareDrawNode(this.SelectedNode, TreeNodeStates.Selected);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (this.DesignMode) return; //no draw at designer

			AggiornoTreeNode anode = e.Node as AggiornoTreeNode;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			// The whole row is cleared to white first, since owner drawing leaves any earlier
			// paint in place.
			e.Graphics.FillRectangle(Brushes.White, e.Bounds);
			// The node's own font, else the control's; it is not stored on the node, since setting
			// NodeFont while drawing asks for another draw.
			Font font = anode.NodeFont != null ? anode.NodeFont : this.Font;
			
			e.Graphics.DrawString(
				anode.Text
				, font
				, new SolidBrush(anode.Enabled ? Color.Black : Color.LightGray)
				, new Rectangle(new Point(e.Bounds.X, e.Bounds.Y + 1), e.Bounds.Size)
                , format);

			// The border is drawn when the event state says selected or the node is SelectedNode.
			// This covers the redraw from PrepareDrawNode as well as normal paints.
			if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected
				|| anode == this.SelectedNode)
			{
				Pen pen = new Pen(Color.Red);
				try
				{
					pen.Width = 2.0f;
					pen.DashStyle = DashStyle.Solid;

					Rectangle rect = e.Bounds;
					rect.Location = new Point(rect.Location.X, rect.Location.Y + 1);
					// Moved down one pixel and shrunk to keep the 2-pixel pen inside the row
					// bounds.
					rect.Size = new Size(rect.Width - 1, rect.Height - 2);

					e.Graphics.DrawRectangle(pen, rect);
				}
				finally
				{
					if(pen != null)
						((IDisposable) pen).Dispose();
				}
			} // end of border if statement
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Cancels selection of a disabled node, so mouse and keyboard selection stay on
            // enabled nodes.
            e.Cancel = !(e.Node as AggiornoTreeNode).Enabled;
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// This is a simple implementation of ToolTip support for TreeView node.
			// The ToolTip is shown only when the mouse leaves one node and enters another.
			
			TreeNode theNode = this.GetNodeAt(e.Location);
			// Over empty space the tooltip is switched off, while oldNode is kept.
			if(theNode == null)
			{
				toolTip.Active = false;
			}

			if(theNode != null && theNode != oldNode)
			{
				oldNode = theNode;

				// The tooltip is turned off before its text changes and on again afterwards, so
				// the new text shows after the initial delay.
				toolTip.Active = false;
				toolTip.SetToolTip(this, (theNode as AggiornoTreeNode).ToolTipText);
				toolTip.Active = true;
			}


		}
		#endregion
	}
}
