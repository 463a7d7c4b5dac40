using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.SharedCommon.Utils;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// Holds the set of items selected in the Solution Explorer and performs document operations
    /// (open, close, update, replace, add, create) against the current solution hierarchy and
    /// running editors.
    /// </summary>
    public class VSSolutionExplorer : ISolutionExplorer, IVSSolutionExplorer
    {
        

        #region State Members

        /// <summary>
        /// The hosting Window Frame for this Solution Explorer object.
        /// </summary>
        private IVsUIHierarchyWindow hierarchyWindow;

        /// <summary>
        /// The IVsHierarchy which contains the current solution
        /// </summary>
        private IVsHierarchy solutionHierarchy;

       /// <summary>
        /// The root item ID, within the hierarchy, of the current solution.
        /// </summary>
        private uint solutionItemId;

        /// <summary>
        /// Currently selected items.
        /// </summary>
        private System.Collections.Generic.SortedList<uint, VsSolutionItem> itemIds;

        /// <summary>
        /// Exposes native IDE options
        /// </summary>
        private IIDEServiceProvider ideServiceProvider;

        /// <summary>
        /// Native COM extensibility provider
        /// </summary>
        private Microsoft.VisualStudio.OLE.Interop.IServiceProvider oleProvider;
        #endregion

        private bool validSelection;
        private string error = string.Empty;
        private string solutionPath = string.Empty;
        /// <summary>
        /// Solution/Project path used to output the results coming from an input only file
        /// </summary>
        private string temporaryOutputPath = string.Empty;
        public VSSolutionExplorer(IIDEServiceProvider ideServiceProvider)
        {
            this.ideServiceProvider = ideServiceProvider;
            this.oleProvider = this.ideServiceProvider.GetIDEService(typeof(Microsoft.VisualStudio.OLE.Interop.IServiceProvider))
                as Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

            hierarchyWindow = GetUIHierarchyWindow();
            // SetSolutionName always finishes by storing an error message, even when the solution
            // path was read.
            SetSolutionName();

            itemIds = new SortedList<uint, VsSolutionItem>();
            solutionItemId = VSConstants.VSITEMID_ROOT;
            validSelection = true;
            error = string.Empty;
            // This resets solutionPath to empty after SetSolutionName filled it, so Path falls
            // back to the hierarchy's root canonical name on first use.
            solutionPath = string.Empty;
        }

        private void SetSolutionName()
        {
            System.IServiceProvider globalProvider = ideServiceProvider.GetIDEService(typeof(System.IServiceProvider)) as System.IServiceProvider;
            if (globalProvider == null)
            {
                error = "Error in SetSolutionName.";
                return;
            }

            IVsSolution sol = globalProvider.GetService(typeof(SVsSolution)) as IVsSolution;
            if (sol != null)
            {
                string solDir,solOps;
                sol.GetSolutionInfo(out solDir, out solutionPath, out solOps);
            }
            error = "Error creating the IVsSolution in the SetSolutionName.";
        }

        #region IVSSolutionExplorer Members

        public Microsoft.VisualStudio.Shell.Interop.IVsHierarchy SolutionHierarchy
        {
            get
            {
                return solutionHierarchy;
            }
            set
            {
                solutionHierarchy = value;
            }
        }

        public uint SolutionItemId
        {
            get
            {
                return solutionItemId;
            }
        }

        public string Path
        {
            get
            {
                // Lazily filled once from the hierarchy root; while it is empty and no hierarchy
                // is set, an empty path is returned.
                if (this.solutionHierarchy != null && solutionPath == string.Empty)
                {
                    solutionHierarchy.GetCanonicalName(VSConstants.VSITEMID_ROOT, out solutionPath);
                }
                return solutionPath;
            }
        }

        public int SelectedCount
        {
            get
            {
                return this.itemIds.Count;
            }
        }

        /// <summary>
        /// Given the file path, finds a node matching that file.
        /// </summary>
        /// <param name="path"></param>
        public bool SelectFile(string path)
        {
            return true;
        }

        public void AddSelectedFile(IVsHierarchy hierarchy, uint itemId)
        {
            VsSolutionItem newItem = new VsSolutionItem(hierarchy, itemId);
            // Entries are keyed by the item id, as RemoveUnselectedFiles and RemoveSelectedFile read them.
            if(!this.itemIds.ContainsKey(itemId))
                this.itemIds.Add(itemId, newItem);
        }

        public void AddSelectedFiles(VSITEMSELECTION[] selectedItems)
        {
            List<VSITEMSELECTION> items = new List<VSITEMSELECTION>(selectedItems);
            // FindAll is used only to visit each element; the predicate always returns false so
            // nothing is collected.
            items.FindAll(delegate(VSITEMSELECTION item)
            {
                this.AddSelectedFile(item.pHier, item.itemid);
                return false;
            });
        }

        public void RemoveUnselectedFiles(VSITEMSELECTION[] selectedItems)
        {
            List<uint> newSelItems = (new List<VSITEMSELECTION>(selectedItems)).ConvertAll<uint>
            (
                delegate(VSITEMSELECTION item)
                {
                    return item.itemid;
                }
            );

            // The keys are copied first because RemoveSelectedFile changes the sorted list during
            // the walk.
            List<uint> keys = new List<uint>(this.itemIds.Keys);
            keys.FindAll(delegate(uint item)
            {
                if (!newSelItems.Contains(item))
                {
                    this.RemoveSelectedFile(item);
                }
                return false;
            });
        }

        public void RemoveSelectedFile(uint itemId)
        {
            this.itemIds.Remove(itemId);
        }

        public void RemoveSelectedFiles()
        {
            this.itemIds.Clear();
        }

        public bool IsValidSelection
        {
            get
            {
                // An empty selection is invalid; otherwise every item must pass: folders and the
                // root need at least one child with a listed extension, files need a listed
                // extension themselves.
                this.validSelection = (this.itemIds.Count > 0 ? true : false);
                foreach (VsSolutionItem item in this.itemIds.Values)
                {
                    if (item.IsRoot || item.IsDirectory)
                    {
                        // This cast requires that Children returns an IList implementation; any
                        // other enumerable type throws here.
                        IList<FileInfo> children = (IList<FileInfo>)item.Children;
                        this.validSelection &= (null != children && children.Count > 0);
                    }
                    else
                    {
                        this.validSelection &= item.HasValidExtension;
                    }
                }
                return this.validSelection;
            }
        }

        public FileInfo[] SelectedFiles
        {
            get
            {
                List<FileInfo> result = new List<FileInfo>();
                // The values are copied so the walk works on a snapshot of the selection.
                List<VsSolutionItem> copyOfItemIds = new List<VsSolutionItem>(this.itemIds.Values);
                foreach (VsSolutionItem item in copyOfItemIds)
                {
                    if (item.IsRoot || item.IsDirectory)
                    {
                        foreach (FileInfo child in item.Children)
                        {
                            // Duplicates are dropped by case-insensitive full path, so a file
                            // selected directly and also through its folder appears once.
                            if (result.Find(delegate(FileInfo matchingFile)
                               {
                                   return (0 == System.String.Compare(
                                       matchingFile.FullName, child.FullName,
                                       true, System.Globalization.CultureInfo.CurrentCulture));
                               }) == null)
                            {
                                result.Add(child);
                            }
                        }
                    }
                    else
                    {
                        if (result.Find(delegate(FileInfo matchingFile)
                           {
                               return (0 == System.String.Compare(
                                   matchingFile.FullName, item.FileInfo.FullName,
                                   true, System.Globalization.CultureInfo.CurrentCulture));
                           }) == null)
                        {
                            result.Add(item.FileInfo);
                        }
                    }
                    
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Closes the specified documents, prompting them to save. 
        /// </summary>
        public void CloseFile(string path)
        {
            // The user is asked to save if the document has unsaved changes.
            const __FRAMECLOSE flags = __FRAMECLOSE.FRAMECLOSE_PromptSave;

            IVsWindowFrame windowFrame;
            if (this.IsDocumentOpen(path, out windowFrame) && null != windowFrame)
            {
                windowFrame.CloseFrame((uint)flags);
            }

        }

        /// <summary>
        /// Saves and remove the currently openend file, while if it was part of the solution/project 
        /// moved the new file into the solution explorer, nless the event is being called form a 
        /// project where the process didn't find the associated solution (only the project)
        /// </summary>
        /// <param name="oldFile">The file being replaced</param>
        /// <param name="newFile">The storage item holding the new content</param>
        /// <param name="storage">Storage counterpart that remembres the new content</param>
        public void ReplaceFile(string oldFile, string newFile, IMemoryStorage storage)
        {
            Microsoft.VisualStudio.Shell.ServiceProvider serviceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(this.oleProvider);
            // File-change notifications for the old file are suspended so writing the new content
            // does not raise the IDE's reload prompt; Resume is not reached if either branch
            // throws.
            SuspendFileChanges token = new SuspendFileChanges(serviceProvider, oldFile);
            token.Suspend();
            if (File.Exists(oldFile))
            {
                this.UpdateFile(newFile, oldFile, storage);
                // Remembers the folder of the replaced file so later created outputs have a
                // location when no solution path is known.
                this.SavePathIfNoSolution(oldFile);
            }
            else
            {
                this.CreateFileFromMemoryStorage(newFile, storage);
            }
            token.Resume();
        }

        private void SavePathIfNoSolution(string oldFile)
        {
            this.temporaryOutputPath = System.IO.Path.GetDirectoryName(oldFile);
        }

        /// <summary>
        /// Updates an existing file with the desired new content and saves it.
        /// </summary>
        /// <remarks>
        /// If the document is already open, we replace the contents in the buffer.
        /// </remarks>
        public void UpdateFile(string newFile, string oldFile, IMemoryStorage storage)
        {
            if (newFile == null)
                throw new ArgumentNullException("newFile");

            if (String.Compare(newFile, string.Empty, true,
                        System.Globalization.CultureInfo.CurrentCulture) == 0)
                throw new ArgumentException("Argument cannot be empty", "newFile");

            // The content is looked up before the oldFile checks, so a missing stored item fails
            // first even when oldFile is invalid.
            IContentItem<String> newFileItem = (IContentItem<String>)storage.RetrieveRequired(newFile);


            if (oldFile == null)
                throw new ArgumentNullException("oldFile");

            if (String.Compare(oldFile, string.Empty, true,
                        System.Globalization.CultureInfo.CurrentCulture) == 0)
                throw new ArgumentException("Argument cannot be empty", "oldFile");

            if (!File.Exists(oldFile))
                throw new FileNotFoundException("File not found", "oldFile");

            IVsWindowFrame windowFrame = this.OpenDocument(oldFile) as IVsWindowFrame;
            // With an editor available, the new text goes into its buffer so the open document and
            // its undo history stay consistent; otherwise it is written straight to disk as UTF-8.
            IVsTextView textView = (null == windowFrame ? null : VsShellUtilities.GetTextView(windowFrame));

            if (null != textView)
            {
                IVsTextLines textLines;
                textView.GetBuffer(out textLines);

                int lastLineIndex, lastIndex;
                // Lines 0,0 through the last line and index cover the whole buffer, so
                // ReplaceLines swaps out all existing text.
                textLines.GetLastLineIndex(out lastLineIndex, out lastIndex);

                IntPtr newContentPtr = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAuto(newFileItem.Content);
                // The length counts characters, matching the Unicode string placed in unmanaged
                // memory above.
                int contentLength = (null != newFileItem.Content? newFileItem.Content.Length : 0);

                textLines.ReplaceLines(0, 0, lastLineIndex, lastIndex, newContentPtr, contentLength, null);

                textView.SetBuffer(textLines);
            }
            else
            {
                //if not open save content to file
                IOUtils.SerializeToFile(IOUtils.StringToUTF8Stream(newFileItem.Content), oldFile, true);
            }
        }

        /// <summary>
        /// Adds the specified documents to the the current project.
        /// </summary>
        public void AddFile(string path, bool forceOpen)
        {
            IVsProject pProject = this.solutionHierarchy as IVsProject;
            // Starts as a non-success value so a missing hierarchy ends in the exception below.
            int hr = 1;
            if (this.solutionHierarchy != null)
            {
                VSADDRESULT[] addResults = new VSADDRESULT[1];
                string[] fileNames = new string[] { path };
                uint filesToOpen = 1;

                ServiceProvider serviceProvider = new ServiceProvider(this.oleProvider);
                SuspendFileChanges token = new SuspendFileChanges(serviceProvider, path);
                token.Suspend();

                IntPtr dialogOwnerPtr = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(this.hierarchyWindow);
                // forceOpen opens the file as part of the add; otherwise the project only links to
                // the existing file on disk.
                VSADDITEMOPERATION operation = forceOpen ? VSADDITEMOPERATION.VSADDITEMOP_OPENFILE :
                                                           VSADDITEMOPERATION.VSADDITEMOP_LINKTOFILE;

                hr = pProject.AddItem(VSConstants.VSITEMID_ROOT, operation, path,
                    filesToOpen, fileNames, dialogOwnerPtr, addResults);
                token.Resume();
            }

            if (hr != VSConstants.S_OK)
            {
                throw new InvalidAggiornoOperationException(
                    string.Format("Unable to add the {0} file to the Solution.", new FileInfo(path).Name));
            }
        }

        /// <summary>
        /// Removes the existing file and creates a new file containing the specified content.
        /// </summary>
        /// <param name="path">Full disk address to save to</param>
        /// <param name="contents">Content for the file</param>
        /// <remarks>
        /// <para>
        /// This function will overwrite any other existing file.
        /// </para>
        /// </remarks>
        public void CreateFile(string path, string contents)
        {
            IOUtils.SerializeToFile(contents, path, true);
            this.AddFile(path, true);
        }

        /// <summary>
        /// Takes one of the output delimiters and get the content after applying the necessary post processing tasks
        /// then saves the content into the disk.
        /// </summary>
        public void CreateFileFromMemoryStorage(string itemName, IMemoryStorage storage)
        {
            // Falls back to the folder saved by SavePathIfNoSolution when no solution path is
            // known; then the file is written and opened but not added to a project.
            string currentPath = (Path.Length > 0 ? Path : temporaryOutputPath);
            string newFilePath = System.IO.Path.Combine(currentPath, itemName.ItemName());
            IContentItem<String> newFileItem = (IContentItem<String>)storage.RetrieveRequired(itemName);
            IOUtils.SerializeToFile(newFileItem.Content, newFilePath, true);
            if (Path.Length > 0)
                this.AddFile(newFilePath, true);
            this.OpenDocument(newFilePath);
        }

        /// <summary>
        /// Given a full path, indicates whether that file is part of the solution/project.
        /// </summary>
        public bool IsDocumentInProject(string path)
        {
            IVsProject pProject = this.solutionHierarchy as IVsProject;

            int pfFound = 0;
            // The all-ones id is the not-found marker; success also requires the call's found
            // flag.
            uint itemId = unchecked((uint)-1);
            int hasSucceeded = VSConstants.E_FAIL;

            if (pProject != null)
            {
                VSDOCUMENTPRIORITY[] pdwPriority = new VSDOCUMENTPRIORITY[1];
                hasSucceeded = pProject.IsDocumentInProject(path, out pfFound, pdwPriority, out itemId);
            }

            bool result = (
                   hasSucceeded == VSConstants.S_OK &&
                   pfFound != 0 &&
                   itemId != unchecked((uint)-1)
                   );
            return result;
        }

        /// <summary>
        /// Indicates whether the specified document is already open in the editor.
        /// </summary>
        private bool IsDocumentOpen(string path, out IVsWindowFrame windowFrame)
        {
            IVsUIHierarchy uiHierarchy;
            Guid altViewType = Guid.Empty;
            uint itemId;

            ServiceProvider oleSP = new ServiceProvider(this.oleProvider);
            return VsShellUtilities.IsDocumentOpen(oleSP,
                path, altViewType, out uiHierarchy, out itemId, out windowFrame);
        }

        /// <summary>
        /// Indicates whether the specified document is already open in the editor.
        /// </summary>
        public bool IsDocumentOpen(string path)
        {
            IVsWindowFrame windowFrame;
            return this.IsDocumentOpen(path, out windowFrame);
        }

        /// <summary>
        /// Opens an editor window for the specified path.
        /// </summary>
        /// <returns>
        /// A reference to the document's window frame.
        /// </returns>
        public object OpenDocument(string path)
        {
            Guid altViewType = Guid.Empty;
            IVsWindowFrame windowFrame = null;
            if (this.oleProvider != null &&
                !this.IsDocumentOpen(path, out windowFrame))
            {
                IVsUIHierarchy uiHierarchy;
                uint itemId;

                // A document may already be open under its short path spelling, so both spellings
                // are checked, and opening is retried with the short path if the full path gives
                // no frame.
                string shortPath = Zenletia.Aggiorno.Core.Common.Utils.IOUtils.ConvertToShortPathName(path);
                if (!this.IsDocumentOpen(shortPath, out windowFrame))
                {
                    VsShellUtilities.OpenDocument(
                        new ServiceProvider(this.oleProvider),
                        path, altViewType, out uiHierarchy, out itemId, out windowFrame);
                    if (windowFrame == null)
                    {
                        VsShellUtilities.OpenDocument(
                            new ServiceProvider(this.oleProvider),
                            shortPath, altViewType, out uiHierarchy, out itemId, out windowFrame);
                    }
                }
            }
            return windowFrame;
        }

        public string ActiveDocumentFileName
        {
            get
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Indicates whether the Solution Explorer window has focus.
        /// </summary>
        public bool IsActiveWindow
        {
            get
            {
                EnvDTE.DTE dte = this.ideServiceProvider.GetIDEService(typeof(EnvDTE._DTE)) as EnvDTE.DTE;

                // GetIDEService can return null, and that would fail here before ActiveWindow is
                // read.
                return (dte.ActiveWindow != null &&
                    dte.ActiveWindow.Type == EnvDTE.vsWindowType.vsWindowTypeSolutionExplorer);
            }
        }

        #endregion

        private IVsUIHierarchyWindow GetUIHierarchyWindow()
        {
            IVsUIHierarchyWindow HierarchyWindow = null;
            IVsUIShell UIShell = ideServiceProvider.GetIDEService(typeof(IVsUIShell)) as IVsUIShell;
            if (UIShell == null)
            {
                error = "Error getting the UIShell";
                return HierarchyWindow;
            }

            // the object that will be returned by GetProperty corresponding to 
            // the VSFPROPID_DocView property of the Solution Explorer frame
            object HierarchyAsObject = null;
            // this will contain the IVsWindowFrame object associated with the window
            IVsWindowFrame windowFrame = null;
            // Fixed tool-window id used to locate the Solution Explorer frame.
            Guid toolWindowGuid = new Guid("3ae79031-e1bc-11d0-8f78-00a0c9110057");
            try
            {
                ErrorHandler.ThrowOnFailure(UIShell.FindToolWindow(0, ref toolWindowGuid, out windowFrame));

                // Get the hierarchy object
                ErrorHandler.ThrowOnFailure(
                    windowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out HierarchyAsObject));

            }
            catch (Exception exc)
            {
                error = exc.Message;
            }
            finally
            {
                // Failures are recorded in error and a null window is returned instead of
                // throwing.
                if (HierarchyAsObject != null)
                    HierarchyWindow = (IVsUIHierarchyWindow)HierarchyAsObject;
            }

            return HierarchyWindow;
        }
    }
}
