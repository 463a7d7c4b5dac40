/*
 * Shows a WinForms Form as a dialog and returns its DialogResult.
 */
using System.Windows.Forms;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IUserInteractionService
    {
        DialogResult ShowDialog(Form dialog);
    }
}
