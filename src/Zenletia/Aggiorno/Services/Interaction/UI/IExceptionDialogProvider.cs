/*
 * Picks the message dialog to use for a given exception.
 */
using System;
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IExceptionDialogProvider
    {
        IMessageDialog GetDialogForException(Exception exception);
    }
}
