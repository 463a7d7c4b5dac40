using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The error report of the IDE: a failed run is shown with its cause, the page it was at and
    /// the facts of the machine and the IDE it happened on.
    /// </summary>
    public partial class AggiornoIDE
    {
        private const string PageMessageName = "Page";

        /// <summary>
        /// The messaging manager of the last run, given to InitializeLog; it knows the page the
        /// run was at.
        /// </summary>
        private MessagingManager runMessagingManager;

        /// <summary>
        /// A run's failure comes wrapped by the launcher, its cause as the inner exception.
        /// </summary>
        public void Notify(Exception exception)
        {
            IMessageDialog dialog = ExceptionDialogProvider.GetDialogForException(exception);
            IList<IMessage> messages = ExceptionContextInformation.CreateContextInformationForException(exception).CreateMessages();
            if (runMessagingManager != null && runMessagingManager.CurrentFilePath != null)
            {
                messages.Insert(0, new AggiornoMessage(PageMessageName, runMessagingManager.CurrentFilePath));
            }
            string description = exception.InnerException == null ? exception.Message : exception.Message + Environment.NewLine + exception.InnerException.Message;
            dialog.Display(description, messages, true);
            ShowDialog((IBaseDialog)dialog);
        }
    }
}
