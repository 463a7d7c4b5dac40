/*
 * Values an acceptance dialog reads: the selection colors as System.Drawing.Color, plus the help
 * and UI services.
 */
using System.Windows.Forms;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IAcceptanceDialogProperties
    {
        System.Drawing.Color SelectionBackgroundColor { get; }
        System.Drawing.Color SelectionForegroundColor { get; }
        IHelpProvider HelpProvider { get; }
        IUserInteractionService UIService { get; }
    }
}
