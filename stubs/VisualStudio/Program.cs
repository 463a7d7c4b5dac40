// Stands in for Visual Studio starting the add-in: the IDE loads the package with its services and
// calls the package's command that the user chose from a menu.
using System;
using System.IO;
using System.Windows.Forms;
using Zenletia.UI.AggiornoPkg;

namespace VisualStudio.StandIn
{
    /// <summary>
    /// VisualStudio.exe FOLDER COMMAND [FILE START-LINE START-COLUMN END-LINE END-COLUMN | FILE...]
    /// FOLDER is the solution. COMMAND is one of: selection, document (editor commands: FILE is the
    /// open document and the range its selection, lines and columns from 1, the end column just
    /// after the last selected character); files, smells, search (solution explorer commands:
    /// the FILEs are the selected files, all the pages of the folder when none is given); options
    /// (the add-in's own options).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // devenv.com /rt HIVE /setup and AggiornoShell.exe /setup /installvstemplates, as the
            // setup (AggiornoSetup) runs them: the IDE takes in the add-in's registration, here with nothing to do.
            if (Array.IndexOf(args, "/setup") >= 0)
            {
                Console.WriteLine("Visual Studio stand-in: setup done ({0}).", string.Join(" ", args));
                return 0;
            }
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: VisualStudio.exe FOLDER selection|document|files|smells|search|options [FILE [START-LINE START-COLUMN END-LINE END-COLUMN] | FILE...]");
                return 2;
            }
            Application.EnableVisualStyles();
            string folder = Path.GetFullPath(args[0]);
            string command = args[1];
            IDEServiceProvider services = CreateServices(folder, command, args);
            AggiornoPackage package = new AggiornoPackage(services);
            switch (command)
            {
                case "selection":
                    package.TransformSelection();
                    break;
                case "document":
                    package.TransformCurrentDocument();
                    break;
                case "files":
                    package.TransformSelectedFiles();
                    break;
                case "smells":
                    package.FindSmells();
                    break;
                case "search":
                    package.SearchAndReplace();
                    break;
                case "options":
                    package.EditOptions();
                    break;
                default:
                    Console.Error.WriteLine("Unknown command: " + command);
                    return 2;
            }
            return 0;
        }

        private static IDEServiceProvider CreateServices(string folder, string command, string[] args)
        {
            TextEditor editor = null;
            string[] selectedFiles;
            if (command == "selection" || command == "document")
            {
                string file = Path.GetFullPath(args[2]);
                editor = args.Length >= 7
                    ? new TextEditor(file, int.Parse(args[3]) - 1, int.Parse(args[4]) - 1, int.Parse(args[5]) - 1, int.Parse(args[6]) - 1)
                    : new TextEditor(file, 0, 0, 0, 0);
                selectedFiles = new string[] { file };
            }
            else if (args.Length > 2)
            {
                selectedFiles = new string[args.Length - 2];
                for (int i = 2; i < args.Length; i++)
                {
                    selectedFiles[i - 2] = Path.GetFullPath(args[i]);
                }
            }
            else
            {
                selectedFiles = SolutionExplorer.FindPages(folder);
            }
            // The IDE's editor service is there with no document open too (its colours colour the preview).
            return IDEServiceProvider.Create(folder, selectedFiles, editor ?? new TextEditor(null, 0, 0, 0, 0));
        }
    }
}
