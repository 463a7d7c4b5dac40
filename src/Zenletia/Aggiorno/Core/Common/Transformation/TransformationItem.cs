/*
 * Describes one source file being processed and derives its memory-storage paths. Each instance
 * lazily creates a braced GUID as its storage id. The input, output, RTF and change-navigation
 * paths all combine /Source or /Output with that id, so they stay paired for the life of the
 * instance. Content checks run regexes over the assigned solution file, which must be set first.
 * AddedTransformationItem redirects output paths to an addedfiles folder and names them after the
 * file name instead of the id.
 */
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
    public class TransformationItem : ITransformationItem
    {
        protected const string outputDirName = "aggiornoOut";
        protected FileInfo inputFile;
        protected ISolutionFile solutionFile;
        protected List<ISelection> selections;
        /// <summary>
        /// Empty means no id has been generated yet; StorageId fills it on first read.
        /// </summary>
        private string storageId;

        public TransformationItem(FileInfo inputFile)
        {
            this.inputFile = inputFile;
            this.selections = new List<ISelection>();
            this.storageId = string.Empty;
        }

        public ISolutionFile SolutionFile
        {
            get { return this.solutionFile; }
            set { this.solutionFile = value; }
        }

        public FileInfo InputFileInfo
        {
            get { return this.inputFile; }
        }

        public string InputFile
        {
            get { return this.inputFile.FullName; }
        }

        public string TempInputFile
        {
            get { return MemoryStorageUtils.PathCombine(this.InputDir, this.StorageId); }
        }

        public string ContextFullPath
        {
            get { return MemoryStorageUtils.PathCombine("Context", "context.ser"); }
        }

        public virtual string OutputFile
        {
            get { return MemoryStorageUtils.PathCombine(this.OutDir, this.StorageId); }
        }

        public string InputDir
        {
            get { return "/Source"; }
        }

        public virtual string OutDir
        {
            get { return "/Output"; }
        }

        public virtual string RtfInFile
        {
            get { return MemoryStorageUtils.PathCombine(this.OutDir, this.StorageId + ".in.rtf"); }
        }

        public virtual string RtfOutFile
        {
            get { return MemoryStorageUtils.PathCombine(this.OutDir, this.StorageId + ".out.rtf"); }
        }

        public virtual string ChangesNavFile
        {
            get {
                return MemoryStorageUtils.PathCombine(
                    MemoryStorageUtils.PathCombine(this.OutDir, "FileChanges"),
                    this.StorageId + ".nav.xml"
                );
            }
        }

        public IList<ISelection> Selections
        {
            get { return this.selections; }
            // The setter refills the existing list instead of replacing it, so references taken
            // from the getter see the new items. Assigning the list's own instance clears it and
            // adds nothing back, and a null value throws after the clear.
            set
            {
                this.selections.Clear();
                this.selections.AddRange(value);

            }
        }

        protected string RootDir
        {
            get { return System.IO.Path.GetTempPath(); }
        }

        public virtual void WriteData(IMemoryStorage inputStorage)
        {
            // Copies the solution file's contents into storage at TempInputFile. SolutionFile must
            // be set first, or this throws NullReferenceException.
            MemoryStorageUtils.CreateContentItemWithPath(this.TempInputFile, this.solutionFile.Contents, inputStorage);

        }

        public virtual void CreateDirs()
        {
        }

        public String StorageId
        {
            get
            {
                // Generated once, on first read. Guid.ToString uses the hyphenated 36-character
                // format, which is wrapped here in braces for 38 characters.
                if (string.Compare(this.storageId, string.Empty) == 0)
                {
                    this.storageId = string.Format("{{{0}}}", Guid.NewGuid().ToString());
                }
                return this.storageId;
            }
            
        }

        public Boolean MasterPage
        {
            // The extension comparison ignores case under the current culture, so Site.MASTER
            // counts as a master page.
            get { return this.inputFile.Extension.Equals(".master", System.StringComparison.CurrentCultureIgnoreCase); }
        }

        public Boolean UserControl
        {
            get { return this.inputFile.Extension.Equals(".ascx", System.StringComparison.CurrentCultureIgnoreCase); }
        }

        /* Check if actual loaded file has a head section */
        public bool HasHeadSection
        {
            get
            {
                // Matches a < followed, after optional whitespace, by head, or head at the start
                // of a later line after any earlier <, ignoring case. For example, <head
                // runat=server> matches but <thead> alone does not. A new compiled regex is built
                // on every read.
                Regex headSection = new Regex(@"\<\s*(.*\n)*\s*Head", RegexOptions.Compiled | RegexOptions.Multiline | RegexOptions.IgnoreCase);
                return headSection.Match(this.solutionFile.Contents).Success;
            }
        }

        /* Check if actual loaded file is a content page */
        public bool ContentPage
        {
            get
            {
                // Matches MasterPageFile anywhere between a <% and a later %>, across lines and
                // ignoring case, as in a Page directive that names a master page.
                Regex contentPage = new Regex(@"\<\%.*(.*\n)*.*MasterPageFile.*(.*\n)*.*\%\>", RegexOptions.Compiled | RegexOptions.Multiline | RegexOptions.IgnoreCase);
                return contentPage.Match(this.solutionFile.Contents).Success;
            }
        }

        public string Contents
        {
            get { return this.solutionFile.Contents; }
        }
    }

    public class AddedTransformationItem : TransformationItem
    {
        /// <summary>
        /// The FileInfo combines dummyPath and outputFileName, so inputFile.Name is the file-name
        /// part of outputFileName. The file need not exist on disk.
        /// </summary>
        public AddedTransformationItem(string dummyPath, string outputFileName) : base(new FileInfo(Path.Combine(dummyPath,outputFileName))) {}

        public override string OutDir
        {
            get { return MemoryStorageUtils.PathCombine(base.OutDir, "addedfiles"); }
        }

        public override string OutputFile
        {
            // Output paths here use the file name instead of StorageId. For example,
            // outputFileName new.css gives new.css, new.css.in.rtf and new.css.nav.xml under the
            // addedfiles folder. TempInputFile still uses StorageId.
            get { return MemoryStorageUtils.PathCombine(this.OutDir, inputFile.Name); }
        }

        public override string ChangesNavFile
        {
            get {
                return MemoryStorageUtils.PathCombine(
                    MemoryStorageUtils.PathCombine(this.OutDir, "FileChanges"),
                    this.inputFile.Name + ".nav.xml"
                );
            }
        }

        public override string RtfInFile
        {
            get { return MemoryStorageUtils.PathCombine(this.OutDir, inputFile.Name + ".in.rtf"); }
        }

        public override string RtfOutFile
        {
            get { return MemoryStorageUtils.PathCombine(this.OutDir, inputFile.Name + ".out.rtf"); }
        }
    }
}
