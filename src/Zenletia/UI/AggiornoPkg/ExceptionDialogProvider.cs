/*
 * Builds a new MessageDialog from the help provider given at construction for each exception it is
 * asked about; the exception itself does not change which dialog is returned.
 */
using System;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.UI.Graphics.Forms;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// Every exception is reported in a MessageDialog.
    /// </summary>
    public class ExceptionDialogProvider : IExceptionDialogProvider
    {
        private readonly IHelpProvider helpProvider;

        public ExceptionDialogProvider(IHelpProvider helpProvider)
        {
            this.helpProvider = helpProvider;
        }

        public IMessageDialog GetDialogForException(Exception exception)
        {
            return new MessageDialog(helpProvider);
        }
    }
}
