using System;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.UI.Graphics.Classes;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The error report of the IDE: a failed run is shown with the facts of the machine and the
    /// IDE it happened on.
    /// </summary>
    public partial class AggiornoIDE
    {
        public void Notify(Exception exception)
        {
            IMessageDialog dialog = ExceptionDialogProvider.GetDialogForException(exception);
            dialog.Display(exception.Message,
                ExceptionContextInformation.CreateContextInformationForException(exception).CreateMessages(), true);
            ShowDialog((IBaseDialog)dialog);
        }
    }
}
