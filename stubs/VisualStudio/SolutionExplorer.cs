// Stands in for the IDE's solution explorer (the add-in's VSSolutionExplorer over IVsSolution and
// IVsHierarchy): the solution is a folder, its selection a list of files, and files are read and
// written on disk.
using System;
using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class SolutionExplorer : ISolutionExplorer
    {
        /// <summary>
        /// The page extensions the add-in handles, as VsSolutionItem lists them.
        /// </summary>
        private static readonly string[] PageExtensions = { ".php", ".aspx", ".ascx", ".master", ".htm", ".html", ".shtml" };

        private readonly string folder;
        private readonly FileInfo[] selectedFiles;
        private readonly TextEditor editor;
        private readonly List<string> projectFiles = new List<string>();

        public SolutionExplorer(string folder, string[] selectedFiles, TextEditor editor)
        {
            this.folder = folder;
            this.selectedFiles = Array.ConvertAll(selectedFiles, file => new FileInfo(file));
            this.editor = editor;
        }

        /// <summary>
        /// The pages of the folder and its subfolders.
        /// </summary>
        public static string[] FindPages(string folder)
        {
            List<string> pages = new List<string>();
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                if (Array.IndexOf(PageExtensions, System.IO.Path.GetExtension(file).ToLowerInvariant()) >= 0)
                {
                    pages.Add(file);
                }
            }
            pages.Sort();
            return pages.ToArray();
        }

        public void AddFile(string path, bool forceOpen)
        {
            projectFiles.Add(path);
            Console.WriteLine("Added to the solution: {0}", path);
        }

        public void CreateFile(string path, string contents)
        {
            File.WriteAllText(path, contents);
            AddFile(path, true);
        }

        public bool IsDocumentInProject(string path)
        {
            return System.IO.Path.GetFullPath(path).StartsWith(folder, StringComparison.OrdinalIgnoreCase) || projectFiles.Contains(path);
        }

        public object OpenDocument(string source)
        {
            return source;
        }

        /// <summary>
        /// Writes the stored item newFile over oldFile; when oldFile does not exist, the item is
        /// created in the solution folder under its own name.
        /// </summary>
        public void ReplaceFile(string oldFile, string newFile, IMemoryStorage storage)
        {
            string content = ((IContentItem<string>)storage.RetrieveRequired(newFile)).Content;
            if (File.Exists(oldFile))
            {
                File.WriteAllText(oldFile, content);
                Console.WriteLine("Written: {0}", oldFile);
            }
            else
            {
                CreateFile(System.IO.Path.Combine(folder, newFile.ItemName()), content);
            }
        }

        public int SelectedCount
        {
            get { return selectedFiles.Length; }
        }

        public FileInfo[] SelectedFiles
        {
            get { return selectedFiles; }
        }

        public string ActiveDocumentFileName
        {
            get { return editor == null ? string.Empty : editor.CurrentFilePath; }
        }

        public string Path
        {
            get { return folder; }
        }

        public bool IsActiveWindow
        {
            get { return editor == null; }
        }

        public bool IsDocumentOpen(string path)
        {
            return editor != null && string.Compare(editor.CurrentFilePath, path, true) == 0;
        }
    }
}
