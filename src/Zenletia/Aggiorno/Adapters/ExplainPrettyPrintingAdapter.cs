/*
 * Turns a parsed markup document held in the run's memory storage back into text with a
 * configurable pretty printer, stores the result, and then builds explain artifacts for it.
 * Execute reads the document and prints it to a string under BaseOutputPath. When the root element
 * carries fileName, it also writes a .Changes.Out file from a second, output-explain printer and a
 * .nav.xml navigation file into the FileChanges folder. The string setters configure the printer
 * types, the flags and the navigation observer before Execute runs. The observer is registered on
 * the explain printer before that printer prints, and only afterwards is it asked for navigation
 * info, so the two explain steps must run in that order.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;


namespace Zenletia.Aggiorno.Adapters
{
    /// <summary>
    /// Serializable exporter whose settings live in the fields below; both printers are created
    /// fresh inside each Execute call, so no printer or writer outlives one run.
    /// </summary>
    [Serializable]
    public class ExplainPrettyPrintingAdapter : BaseFileSystemExporterAdapter
    {
        // A custom NavigationInfoGenerator can be assigned to the pretty printing to avoid default calculation of navigation info.
        // This default calculation is very slow so assign this will cool down the explain user experience.
        private ICustomNavigationInfoGeneratorObserver<PrettyPrintInfo> navigationInfoGeneratorObserver;

        /// <summary>
        /// False by default; when true, Execute stores the printed file in an addedfiles subfolder
        /// of BaseOutputPath instead of directly under it.
        /// </summary>
        private bool useAddedFilesDirectory;
        /// <summary>
        /// Only a false value is pushed to the printer; while this stays true, the printer's own
        /// PrettyPrintGenerateStyle setting is left alone.
        /// </summary>
        private bool prettyPrintGenerateStyle = true;
        /// <summary>
        /// Copied to PrettyPrintCompleteFile on both the main printer and the explain printer; the
        /// constructor turns it on.
        /// </summary>
        private bool completeFile;

        /// <summary>
        /// When null, CreatePrettyPrinter falls back to AspNetDomPrettyPrinter.Create; otherwise an
        /// instance of this type is built through AssemblyUtils.
        /// </summary>
        private Type prettyPrinterType;
        /// <summary>
        /// Type of the printer that writes the .Changes.Out file, instantiated for every document
        /// whose root has fileName; unlike prettyPrinterType there is no fallback when it is null.
        /// </summary>
        private Type outputExplainPrettyPrinterType;
        private string storageForOriginalDocuments;
        private string folderForOriginalDocuments;


        /// <summary>
        /// Sets the defaults that the string setters can later override: output under /Output and
        /// whole-file printing. A null observer leaves navigation info to the diff-based path.
        /// </summary>
        public ExplainPrettyPrintingAdapter(ICustomNavigationInfoGeneratorObserver<PrettyPrintInfo> navigationInfoGeneratorObserver, Type outputExplainPrettyPrinterType, Type prettyPrinterType)
        {
            BaseOutputPath = "/Output";
            completeFile = true;
            this.navigationInfoGeneratorObserver = navigationInfoGeneratorObserver;

            this.prettyPrinterType = prettyPrinterType;
            this.outputExplainPrettyPrinterType = outputExplainPrettyPrinterType;
        }

        private bool HasCustomNavigationInfoGenerator
        {
            get { return navigationInfoGeneratorObserver != null; }
        }

        public void setBaseInputPath(string baseInputPath)
        {

        }

        /// <summary>
        /// Only the exact, case-sensitive string "true" turns the flag on; "True", null or any
        /// other text turns it off, and the other boolean setters below follow the same rule.
        /// </summary>
        public void setAddedFiles(string useAddedFilesDirectory)
        {
            this.useAddedFilesDirectory = (useAddedFilesDirectory == "true");
        }

        public void setPrettyPrintGenerateStyle(string val)
        {
            this.prettyPrintGenerateStyle = val == "true";
        }

        public void setCompleteFile(string completeFile)
        {
            this.completeFile = (completeFile == "true");
        }

        /// <summary>
        /// Only resolves the class name to a Type; the instance itself is created per document in
        /// CreateOutputExplainPrettyPrinterInstance.
        /// </summary>
        public void setOutputExplainPrettyPrinter(string className)
        {
            outputExplainPrettyPrinterType = AssemblyUtils.GetType(className);
        }

        public void setStorageForOriginalDocuments(string storageForOriginalDocuments)
        {
            this.storageForOriginalDocuments = storageForOriginalDocuments;
        }

        public void setFolderForOriginalDocuments(string folderForOriginalDocuments)
        {
            this.folderForOriginalDocuments = folderForOriginalDocuments;
        }

        public void setPrettyPrinter(string className)
        {
            this.prettyPrinterType = AssemblyUtils.GetType(className);
        }

        /// <summary>
        /// Unlike the type setters, this creates the observer at once, so one observer object is
        /// shared by every document this adapter prints.
        /// </summary>
        public void setNavigationInfoGeneratorObserver(string val)
        {
            this.navigationInfoGeneratorObserver = AssemblyUtils.CreateInstance<ICustomNavigationInfoGeneratorObserver<PrettyPrintInfo>>(val);
        }

        /// <summary>
        /// Both branches give the printer the same three inputs: the parsed document, the writer to
        /// print into and the original source text. The custom branch sets them as properties after
        /// creating the instance from prettyPrinterType.
        /// </summary>
        private IAspNetDomPrettyPrinter CreatePrettyPrinter(XmlDocument inputDocument, TextWriter output, string documentContent)
        {
            IAspNetDomPrettyPrinter prettyPrinter;
            if (prettyPrinterType == null)
            {
                prettyPrinter = AspNetDomPrettyPrinter.Create(inputDocument, output, documentContent);
            }
            else
            {
                prettyPrinter = CreatePrettyPrinterInstance();
                prettyPrinter.InputDocument = inputDocument;
                prettyPrinter.OutputStream = output;
                prettyPrinter.OriginalDocumentContent = documentContent;
            }

            return prettyPrinter;
        }

        private IAspNetDomPrettyPrinter CreatePrettyPrinterInstance()
        {
            return AssemblyUtils.CreateInstanceFromType<IAspNetDomPrettyPrinter>(prettyPrinterType);
        }

        private IXmlDomPrettyPrinterForOutputExplain CreateOutputExplainPrettyPrinterInstance()
        {
            return AssemblyUtils.CreateInstanceFromType<IXmlDomPrettyPrinterForOutputExplain>(outputExplainPrettyPrinterType);
        }
        
        /// <summary>
        /// The is test is also false for a null FileSolver, so printers without a solver are left
        /// as they are; a memory-storage solver is handed this run's storage.
        /// </summary>
        private void InitPrettyPrinter(IAspNetDomPrettyPrinter prettyPrinter, IMemoryStorage storage)
        {
            if (prettyPrinter.FileSolver is MemoryStorageFileSolver)
            {
                InitMemoryStorageFileSolver(prettyPrinter.FileSolver, storage);
            }

            if (!prettyPrintGenerateStyle)
            {
                prettyPrinter.PrettyPrintGenerateStyle = false;
            }
        }

        /// <summary>
        /// Callers first test the solver with is MemoryStorageFileSolver, so this cast does not
        /// fail.
        /// </summary>
        private void InitMemoryStorageFileSolver(PrettyPrintingFileSolver aSolver, IMemoryStorage storage)
        {
            var solver = (MemoryStorageFileSolver)aSolver;
            solver.Storage = storage;
        }

        /// <summary>
        /// With no observer configured, nothing is registered, and navigation info is later
        /// computed by diffing.
        /// </summary>
        private void RegisterObserver(IObserverSubject<PrettyPrintInfo> pp)
        {
            if (navigationInfoGeneratorObserver != null)
                pp.RegisterObserver(navigationInfoGeneratorObserver);
        }

        /// <summary>
        /// Example: with the default BaseOutputPath, the directory is /Output/FileChanges and the
        /// file name is the input's item name plus .nav.xml. The tracker's XML bytes are decoded as
        /// UTF-8 so they can be stored as a string content item.
        /// </summary>
        private void GenerateNavigationInfoForExplain(string outputContent, string inputFileName, string outputDirectoryName, IMemoryStorage storage)
        {
            NavigationTrackerType navTracker = GetNavigationChanges(inputFileName, outputContent, storage);

            MemoryStream navStream = new MemoryStream();
            string outputFilePath = MemoryStorageUtils.PathCombine(outputDirectoryName, MemoryStorageUtils.ItemName(inputFileName) + ".nav.xml");
            // Write the navigation info to a steam (Write closes it; ToArray still gives the bytes)
            navTracker.Write(navStream);

            // Create the navigation info file
            MemoryStorageUtils.CreateContentItemWithPath(outputFilePath, UTF8Encoding.UTF8.GetString(navStream.ToArray()), storage);
        }

        private NavigationTrackerType GetNavigationChanges(string baseFileName, string outputContent, IMemoryStorage storage)
        {
            if (HasCustomNavigationInfoGenerator)
            {
                return navigationInfoGeneratorObserver.CreateNavigationInfo();
            }
            else
            {
                return GenerateWholeOutputChangesNavigationInfo(baseFileName, outputContent, storage);
            }
        }

        /// <summary>
        /// Reads the original source text for baseFileName from storage and compares it with the
        /// printed output through NaiveChangesCalculator; OffsetChangesTrackerForExplain turns the
        /// resulting change set into navigation entries.
        /// </summary>
        private NavigationTrackerType GenerateWholeOutputChangesNavigationInfo(string baseFileName, string outputContent, IMemoryStorage storage)
        {
            var baseFileContent = (IContentItem<string>)storage.RetrieveRequired(baseFileName);
            ITextUpdate textChanges = new NaiveChangesCalculator(baseFileContent.Content, outputContent);
            var navigationTracker = new OffsetChangesTrackerForExplain();
            return navigationTracker.TrackNavigationChanges(textChanges.ChangeSet);
        }

        /// <summary>
        /// Prints the document a second time with the output-explain printer into its own
        /// StringWriter and stores the text as the item name plus .Changes.Out, beside the .nav.xml
        /// file.
        /// </summary>
        private void GenerateOutputFileForExplain(XmlDocument doc, string inputFileName, string outputDirectoryName, IMemoryStorage storage)
        {
            String outputInputExplainFilePath;
            outputInputExplainFilePath = MemoryStorageUtils.PathCombine(outputDirectoryName, MemoryStorageUtils.ItemName(inputFileName) + ".Changes.Out");

            using (TextWriter outputInputExplainWriter = new StringWriter())
            {
                IXmlDomPrettyPrinterForOutputExplain outputInputExplainPP = InitializeOutputExplainPrettyPrinter(inputFileName, doc, outputInputExplainWriter, storage);
                outputInputExplainPP.PrettyPrint();
                outputInputExplainWriter.Flush();

                MemoryStorageUtils.CreateContentItemWithPath(outputInputExplainFilePath, outputInputExplainWriter.ToString(), storage);
            }
        }

        /// <summary>
        /// Document, original text, writer and flag are set first, then InputFileName and the
        /// observer; the caller runs PrettyPrint only after all of these are in place.
        /// </summary>
        private IXmlDomPrettyPrinterForOutputExplain InitializeOutputExplainPrettyPrinter(string baseFileName, XmlDocument doc, TextWriter outputInputExplainWriter, IMemoryStorage storage)
        {
            IXmlDomPrettyPrinterForOutputExplain outputInputExplainPP = CreateOutputExplainPrettyPrinterInstance();
            InitExplainPrettyPrinter(outputInputExplainPP, doc, outputInputExplainWriter, storage);
            outputInputExplainPP.InputFileName = baseFileName;
            RegisterObserver(outputInputExplainPP);

            return outputInputExplainPP;
        }

        /// <summary>
        /// Only the root element is checked here; a fileName on a descendant does not count, and a
        /// missing one throws InvalidOperationException.
        /// </summary>
        private string GetInputFilePath(XmlDocument elem)
        {
            if (elem.DocumentElement.Attributes["fileName"] != null)
                return (elem.DocumentElement.Attributes["fileName"]).Value;
            throw new InvalidOperationException("The element must have the filename");
        }

        /// <summary>
        /// The fileName value is used directly as the storage key, so the original text is looked
        /// up under exactly that path.
        /// </summary>
        private string GetOriginalDocumentContent(XmlDocument elem, IMemoryStorage storage)
        {
            string inputFilePath = GetInputFilePath(elem);
            return ((IContentItem<string>)storage.RetrieveRequired(inputFilePath)).Content;
        }

        private void InitExplainPrettyPrinter(IXmlDomPrettyPrinterForExplain pp, XmlDocument doc, TextWriter outputInputExplainWriter, IMemoryStorage storage)
        {
            pp.PrettyPrintCompleteFile = completeFile;
            pp.InputDocument = doc;
            pp.OriginalDocumentContent = GetOriginalDocumentContent(doc, storage);
            pp.OutputWriter = outputInputExplainWriter;

            if (pp.FileSolver != null && pp.FileSolver is MemoryStorageFileSolver)
            {
                InitMemoryStorageFileSolver(pp.FileSolver, storage);
            }
        }

        /// <summary>
        /// Takes the first element in document order that has a fileName attribute, at any depth,
        /// and keeps only its item name; with none, the name is output.html. Example: with
        /// BaseOutputPath /Output and useAddedFilesDirectory true, an item name Default.aspx is
        /// combined under /Output/addedfiles.
        /// </summary>
        private string GetOutpuFileName(XmlNode doc)
        {
            string outputFilePath = "output.html";
            XmlNode docElement = doc.SelectSingleNode("//*[@fileName]");
            if (docElement != null)
            {
                outputFilePath = MemoryStorageUtils.ItemName(docElement.Attributes["fileName"].Value);
            }
            if (!useAddedFilesDirectory)
                outputFilePath = MemoryStorageUtils.PathCombine(BaseOutputPath, outputFilePath);
            else
            {
                string dirPath = MemoryStorageUtils.PathCombine(BaseOutputPath, "addedfiles");
                outputFilePath = MemoryStorageUtils.PathCombine(dirPath, outputFilePath);
            }

            return outputFilePath;
        }

        /// <summary>
        /// The printed text is stored first and kept in outputContent, because the diff-based
        /// navigation step compares it with the original source.
        /// </summary>
        public override void Execute(ExecutionState executionState, string elementName)
        {
            XmlDocument doc = WorkflowAction.ReadInputDocument(executionState.Storage, elementName);
            string outputFilePath = GetOutpuFileName(doc);
            string outputContent;
            using (TextWriter outputWriter = new StringWriter())
            {
                // The original text is loaded from storage through the document's fileName. A
                // document without that attribute throws here.
                IAspNetDomPrettyPrinter pp = CreatePrettyPrinter(doc, outputWriter, GetOriginalDocumentContent(doc, executionState.Storage));
                // Set after creation because neither creation path takes this flag.
                pp.PrettyPrintCompleteFile = completeFile;
                InitPrettyPrinter(pp, executionState.Storage);
                pp.PrettyPrint();
                outputWriter.Flush();

                outputContent = outputWriter.ToString();
                MemoryStorageUtils.CreateContentItemWithPath(outputFilePath, outputContent, executionState.Storage);
            }

            if (doc.DocumentElement.Attributes["fileName"] != null)
            {
                string inputFileName = doc.DocumentElement.Attributes["fileName"].Value;
                // Both explain artifacts go into FileChanges under the same BaseOutputPath as the
                // printed file.
                string outputDirectoryName = MemoryStorageUtils.PathCombine(BaseOutputPath, "FileChanges");
                GenerateOutputFileForExplain(doc, inputFileName, outputDirectoryName, executionState.Storage);
                GenerateNavigationInfoForExplain(outputContent, inputFileName, outputDirectoryName, executionState.Storage);
            }
        }
    }
}
