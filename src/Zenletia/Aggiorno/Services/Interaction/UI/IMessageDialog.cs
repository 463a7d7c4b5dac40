/*
 * Shows a description with either a list of messages or plain text, and a flag that controls
 * whether details are shown.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IMessageDialog
    {
        void Display(string desc, IList<IMessage> messages, bool showDetails);

        void Display(string desc, string contents, bool showDetails);
    }
}
