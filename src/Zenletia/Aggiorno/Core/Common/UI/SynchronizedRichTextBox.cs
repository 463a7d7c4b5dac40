/*
 * Rich text box that takes change notifications from parameter controls and hands each one,
 * unchanged, to an RtbParameterChangeApplier bound to this box. The same applier is exposed
 * through ChangeApplier. Both constructors create the applier after InitializeComponent, and the
 * container overload first registers the box with the given container.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.Aggiorno.Core.Common.UI
{
    /// <summary>
    /// Rich text box that applies the changes notified by its parameter controls.
    /// </summary>
    public class SynchronizedRichTextBox : RichTextBox, ISynchronizedControl
    {
        private RtbParameterChangeApplier changeApplier;
        private IContainer components;
        private IList<IParameterControl> parameterControls = new List<IParameterControl>();

        public SynchronizedRichTextBox()
        {
            InitializeComponent();
            this.changeApplier = new RtbParameterChangeApplier(this);
        }

        public SynchronizedRichTextBox(IContainer container)
        {
            // Registering with the container lets it dispose this box together with its other
            // components; a null container throws NullReferenceException here.
            container.Add(this);
            InitializeComponent();
            this.changeApplier = new RtbParameterChangeApplier(this);
        }

        public IParameterChangeApplier ChangeApplier
        {
            get { return this.changeApplier; }
        }

        public void NotifyChange(IParameterControl parameterControl, string oldValue, string newValue)
        {
            this.changeApplier.ApplyChange(parameterControl, oldValue, newValue);
        }

        /// <summary>
        /// Releases the components container only when disposing is true, then lets RichTextBox
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
