/*
 * Wraps a transformation in a Windows Forms tree node whose text and tooltip come from the
 * transformation's name and description. For a transformation that has arguments and is not a
 * smell, the constructor takes the arguments from TransformationOptionsProvider by name. If none
 * are registered, it creates new ones. Enabled switches the tooltip to a fixed notice. IsExpanded
 * is a flag set by this class's own Expand and Collapse, which hide TreeNode's methods of the same
 * names.
 */
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Tree node that holds a transformation and, when it takes arguments,
    /// the arguments to apply it with
    /// </summary>
    public class AggiornoTreeNode : TreeNode
    {
        private ITransformation transformation;
        public ITransformation Transformation
        {
            get { return transformation; }
            set { transformation = value; }
        }

        private ITransformationArgs transformationArgs;
        public ITransformationArgs TransformationArgs
        {
            get { return transformationArgs; }
            set { transformationArgs = value; }
        }

        /// <summary>
        /// Nodes start enabled; in this class the flag only changes the tooltip returned below.
        /// </summary>
        private bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Hides the base property with a getter only; the text is set once, in the constructor.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
        }

        /// <summary>
        /// ToolTipText Getter
        /// </summary>
        public new string ToolTipText
        {
            // Callers using this type see the notice while the node is disabled, but code reading
            // the property through the TreeNode type still gets the base tooltip.
            get
            {
                string t = string.Empty;
                if (Enabled)
                    t = base.ToolTipText;
                else
                    t = "Transformation not available in current selection";
                return t;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transformation"></param>
        public AggiornoTreeNode(ITransformation transformation)
        {
            this.transformation = transformation;
            
            if (transformation.HasArguments && !transformation.IsSmell)
            {
                // When the provider has an entry, the node shares that object, so edits to it are
                // what Save persists; otherwise the node gets a new arguments object of its own.
                this.transformationArgs = Zenletia.UI.Graphics.Classes.TransformationOptionsProvider.GetOptions(transformation.Name) ?? transformation.CreateArguments();
            }

            base.Text = transformation.Name;
            // Each \n becomes \r\n, the Windows line ending, and Trim removes surrounding
            // whitespace.
            base.ToolTipText = transformation.Description.Replace("\n", "\r\n").Trim();
            // Sets the expanded flag to false; this calls the class's own Collapse, not
            // TreeNode.Collapse.
            Collapse();
        }

        private bool expanded;
        public bool IsExpanded
        {
            get { return expanded; }
        }

        public void Expand()
        {
            expanded = true;
        }

        public void Collapse()
        {
            expanded = false;
        }

        /// <summary>
        /// Checks if the transformation is smell and not a standard one
        /// </summary>
        /// <returns></returns>
        public bool TransformationIsSmell()
        {
            // Tests HasSingleRequiredArgument and HasSmellDetection together, which is a different
            // check from the IsSmell flag used in the constructor.
            return transformation.HasSingleRequiredArgument && transformation.HasSmellDetection;
        }
    }
}
