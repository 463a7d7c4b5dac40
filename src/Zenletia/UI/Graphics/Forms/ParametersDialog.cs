/*
 * Modal dialog that hosts an IParametersControl inside its panel and exposes the control's
 * Parameters dictionary. The caller assigns ParametersControl after construction. If the value is
 * not a Control, the dialog result becomes Abort. On OK the hosted control's Validate decides
 * whether the dialog may close. Until a control is assigned, Parameters returns null and OK closes
 * without validation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.UI.Graphics.Forms
{
    /// <summary>
    /// Form with the container to show the settings control.
    /// </summary>
    public partial class ParametersDialog : Zenletia.UI.Graphics.Controls.UIBaseDialog, Zenletia.Aggiorno.Services.Interaction.UI.IParametersDialog, Zenletia.Aggiorno.Services.Interaction.UI.IAggiornoParameters
    {
        /// <summary>
        /// Initializes a new instance of the ParametersDialog class.
        /// </summary>
        public ParametersDialog()
        {
            InitializeComponent();
            this.parametersControl = null;
        }

        private IParametersControl parametersControl;
        public IParametersControl ParametersControl
        {
            set
            {
                // A valid value replaces whatever the panel held, so only one parameters control
                // is shown at a time.
                if (null != value && value is Control)
                {
                    this.panel.Controls.Clear();
                    this.panel.Controls.Add(value as Control);
                    parametersControl = value;
                }
                else
                {
                    // Abort tells the caller that no usable control was supplied. The previous
                    // control, if any, stays in place.
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }
        }

        public IDictionary<string, string> Parameters
        {
            get
            {
                // The hosted control must also implement IAggiornoParameters, because the cast is
                // not checked.
                return parametersControl == null ? null : ((IAggiornoParameters)parametersControl).Parameters;
            }
        }

        void OK_Click(object sender, EventArgs e)
        {
            if (this.parametersControl != null && !this.parametersControl.Validate())
            {
                MessageBox.Show("Check the parameters");
                // Setting the result to None keeps the modal dialog open so the user can correct
                // the values.
                DialogResult = DialogResult.None;
            }
        }
    }
}
