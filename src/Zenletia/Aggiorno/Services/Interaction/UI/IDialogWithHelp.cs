/*
 * Dialog with help: HelpTopicKeyword names the topic, and HelpProvider is set from outside.
 */
using System.Windows.Forms;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IDialogWithHelp
    {
        void PerformHelpClick();
        IHelpProvider HelpProvider { get; set; }

        string HelpTopicKeyword { get; }
    }
}
