// Stands in for the IDE shell's plain services: modal dialogs (IVsUIShell), the status bar and its
// progress, shell messages, help, undo contexts and text formatting, all on the console.
using System;
using System.Windows.Forms;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class UserInteractionService : IUserInteractionService
    {
        public virtual DialogResult ShowDialog(Form dialog)
        {
            return dialog.ShowDialog();
        }
    }

    public class StatusService : IStatusService
    {
        public void Update(uint percentage, string message)
        {
            Console.WriteLine("[{0,3}%] {1}", percentage, message);
        }

        public void Update(string message)
        {
            Console.WriteLine(message);
        }

        public void Finish()
        {
            Console.WriteLine("[100%]");
        }
    }

    public class ShellService : IShellService
    {
        public void DisplayMessage(string message)
        {
            Console.WriteLine(message);
        }
    }

    public class HelpProvider : IHelpProvider
    {
        public void DisplayTopicFromURL(string url)
        {
            Console.WriteLine("Help: {0}", url);
        }

        public void DisplayTopic(string topicName)
        {
            Console.WriteLine("Help topic: {0}", topicName);
        }
    }

    public class UndoService : IUndoService
    {
        public void OpenContext(string name)
        {
            Console.WriteLine("Undo context: {0}", name);
        }

        public void CloseContext()
        {
        }
    }

    /// <summary>
    /// The IDE formats with the editor's settings; here the code is kept as it is.
    /// </summary>
    public class TextFormatService : ITextFormatService
    {
        public string FormatCode(string code, string extension)
        {
            return code;
        }
    }
}
