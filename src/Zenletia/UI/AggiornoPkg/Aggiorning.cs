using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Hedorno;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Forms;
using Zenletia.UI.Graphics.Highlight_VB6;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// One run of a transformation over its items: the choice among the transformations the
    /// context allows, the pages and their selected ranges put into the storage, the execution
    /// state of the workflow, the preview, and the output written back into the solution.
    /// </summary>
    public partial class Aggiorning : IAggiorning
    {
        private const string NoTransformationAvailableMessage = "There is no transformation available for the current selection.";
        private const string NoOccurrencesFoundMessage = "No occurrences were found.";
        private const string DefaultStylesheetName = "Aggiorno.css";

        protected readonly IAggiornoIDE ide;
        protected readonly ITransformationRegistry registry;
        private readonly List<ITransformationItem> items;
        private IBaseDialog explanationDialog;
        private string error;

        public Aggiorning(IAggiornoIDE ide, ITransformationRegistry registry, IEnumerable<ITransformationItem> items)
        {
            this.ide = ide;
            this.registry = registry;
            this.items = new List<ITransformationItem>(items);
            this.State = AggiorningState.Undefine;
        }

        public UserControl ToolTipControl { get; set; }

        public string Error
        {
            get { return error; }
        }

        public AggiorningState State { get; set; }
        public ITransformation Transformation { get; set; }
        public ITransformationArgs TransformationArgs { get; set; }

        public IList<ITransformationItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The selected code in the editor, the current document, or the files selected in the
        /// solution explorer, as the context of the IDE says.
        /// </summary>
        public IList<ITransformation> GetAvailableTransformations(ITransformationRegistry registryFactory, IAggiornoIDE ide, MessagingManager messagingManager)
        {
            switch (ide.Context)
            {
                case IDEContext.SourceEditor:
                    return new List<ITransformation>(registryFactory.ResolveTransformations(ide.TextEditorService.SelectedCode, messagingManager));
                case IDEContext.CurrentDocument:
                    return new List<ITransformation>(registryFactory.ResolveTransformations(items[0].InputFileInfo));
                default:
                    return new List<ITransformation>(registryFactory.ResolveTransformations(
                        items.ConvertAll(item => item.InputFileInfo).ToArray()));
            }
        }

        /// <summary>
        /// The user picks one of the available transformations in the OptionDialog, with its
        /// arguments. Without any available transformation the user is told so and the run ends.
        /// </summary>
        public virtual AggiorningState SelectTransformation(IAggiornoIDE ide, MessagingManager messagingManager)
        {
            IList<ITransformation> available = GetAvailableTransformations(registry, ide, messagingManager);
            if (available.Count == 0)
            {
                ide.Notify(NoTransformationAvailableMessage);
                State = AggiorningState.Cancel;
                return State;
            }
            using (OptionDialog dialog = new OptionDialog(ide.Context, ide.HelpProvider))
            {
                // The options kept from earlier runs are offered, and the ones chosen now kept.
                TransformationOptionsProvider.InitializeOptions(registry.Transformations);
                dialog.SetItems(available, registry.Transformations);
                // Under Mono the list forgets the clicked transformation with its window, so the
                // choice is read as the dialog closes (or after, when it was never shown).
                ITransformation chosen = null;
                ITransformationArgs chosenArgs = null;
                dialog.FormClosing += delegate { chosen = dialog.SelectedItem; chosenArgs = dialog.TransformationArgs; };
                if (ide.ShowDialog(dialog) != DialogResult.OK)
                {
                    State = AggiorningState.Cancel;
                    return State;
                }
                Transformation = chosen ?? dialog.SelectedItem;
                TransformationArgs = (chosen != null ? chosenArgs : dialog.TransformationArgs) ?? Transformation.CreateArguments();
                TransformationOptionsProvider.Save();
            }
            State = AggiorningState.OK;
            return State;
        }

        /// <summary>
        /// The preview of the output of every item, with the warnings of the run.
        /// </summary>
        public IBaseDialog CreateExplanationDialog(IAggiornoIDE iAggiornoIDE, IMemoryStorage storage)
        {
            if (explanationDialog != null)
            {
                return explanationDialog;
            }
            IAcceptanceDialogProperties properties = (IAcceptanceDialogProperties)iAggiornoIDE;
            AcceptanceDialog dialog = new AcceptanceDialog(properties, storage);
            List<ExplainFileInfo> files = new List<ExplainFileInfo>();
            foreach (ITransformationItem item in items)
            {
                files.Add(CreateExplainFileInfo(item, storage));
            }
            string cssExternalFile = iAggiornoIDE.AggiornoOptions == null ? null : iAggiornoIDE.AggiornoOptions.CssExternalFile;
            dialog.AddExplainFiles(files, cssExternalFile, properties.SelectionBackgroundColor, storage);
            dialog.Warnings = iAggiornoIDE.SessionLog.Entries;
            return dialog;
        }

        /// <summary>
        /// The text before and after the run, each with the changes of the item's navigation.
        /// After is the explained output beside the navigation (deleted text kept, to be struck
        /// out), where the navigation counts its positions; the output itself where there is none.
        /// Added files have no text before.
        /// </summary>
        private static ExplainFileInfo CreateExplainFileInfo(ITransformationItem item, IMemoryStorage storage)
        {
            ExplainFileInfo info = new ExplainFileInfo(item);
            SearchResult<IStorageItem> navigation = storage.Retrieve(item.ChangesNavFile);
            SearchResult<IStorageItem> output = storage.Retrieve(item.ChangesNavFile.Replace(".nav.xml", ".Changes.Out"));
            if (!output.Found)
            {
                output = storage.Retrieve(item.OutputFile);
            }
            if (navigation.Found && output.Found)
            {
                NavigationTrackerType tracker = NavigationTrackerType.Read(((IContentItem<string>)navigation.Element).Content);
                if (!(item is AddedTransformationItem))
                {
                    info.BeforeRichTextBox = CreateHighlightingInformation(
                        ((IContentItem<string>)storage.RetrieveRequired(item.TempInputFile)).Content, tracker, ExplainKind.Old);
                }
                info.AfterRichTextBox = CreateHighlightingInformation(
                    ((IContentItem<string>)output.Element).Content, tracker, ExplainKind.New);
            }
            return info;
        }

        private static ExplainHighlightingInformation CreateHighlightingInformation(string text, NavigationTrackerType tracker, ExplainKind explain)
        {
            ExplainHighlightingInformation information = new ExplainHighlightingInformation();
            information.RtfCode = HtmlHighlighter.GetRtf(text);
            information.Navigation = new Zenletia.UI.Graphics.Classes.Navigation(tracker);
            information.Explain = explain;
            return information;
        }

        public void SetExplanationDialog(IBaseDialog newExplanationDialog)
        {
            explanationDialog = newExplanationDialog;
        }

        /// <summary>
        /// Writes each item's page under /Source, named by its storage id, and the site's
        /// stylesheet, where it is used and there is one, under /ExtraFiles, so that new styles are
        /// added to it.
        /// </summary>
        public void SaveInformationToRepository(IAggiornoIDE iAggiornoIDE, IMemoryStorage inputStorage)
        {
            foreach (ITransformationItem item in items)
            {
                item.WriteData(inputStorage);
            }
            if (ExistingStylesheetUsed)
            {
                MemoryStorageUtils.CreateContentItemWithFileContent("/" + Constants.ExtraFilesFolderName + "/" + StylesheetName, StylesheetPath, inputStorage);
            }
        }

        /// <summary>
        /// The stylesheet named in the add-in's options, the default one where none is kept.
        /// </summary>
        private string StylesheetName
        {
            get { return string.IsNullOrEmpty(ide.AggiornoOptions.CssExternalFile) ? DefaultStylesheetName : ide.AggiornoOptions.CssExternalFile; }
        }

        /// <summary>
        /// Whether the options use that stylesheet and it is there already: only then is it read.
        /// </summary>
        private bool ExistingStylesheetUsed
        {
            get { return ide.AggiornoOptions.CssExternal && File.Exists(StylesheetPath); }
        }

        /// <summary>
        /// Where that stylesheet is kept: in the solution's folder.
        /// </summary>
        private string StylesheetPath
        {
            get { return Path.Combine(ide.SolutionService.Path, StylesheetName); }
        }

        /// <summary>
        /// The context of the IDE, which knows the classes of the site's stylesheet where it is
        /// used and there is one, with the arguments of the run and the add-in's stylesheet
        /// options in its GenAttributes.
        /// </summary>
        public ExecutionState GenerateExecutionState(IMemoryStorage storage, MessagingManager messagingManager)
        {
            IContext context;
            using (Stream css = ExistingStylesheetUsed ? File.OpenRead(StylesheetPath) : null)
            {
                context = ide.GetTransformationContext().GenerateContext(Transformation.Id, null, css, StylesheetPath, messagingManager);
            }
            context.SolutionPath = ide.SolutionService.Path;
            context.GenAttributes[Constants.GenerateExternalStyleKeyName] = ide.AggiornoOptions.CssExternal.ToString();
            context.GenAttributes[Constants.AggiornoCssNameKeyName] = StylesheetName;
            if (TransformationArgs != null)
            {
                foreach (KeyValuePair<string, string> argument in TransformationArgs.CreateDefaultParameters())
                {
                    context.GenAttributes[argument.Key] = argument.Value;
                }
            }
            return new ExecutionState(storage, context, messagingManager, new AggiornoServiceProvider(context));
        }

        /// <summary>
        /// On Apply: every item with an output replaces its file in the solution, and added files
        /// are created in it.
        /// </summary>
        public void FinalizeProcess(IAggiornoIDE iAggiornoIDE, IMemoryStorage storage)
        {
            foreach (ITransformationItem item in items)
            {
                if (storage.Retrieve(item.OutputFile).Found)
                {
                    iAggiornoIDE.SolutionService.ReplaceFile(item.InputFile, item.OutputFile, storage);
                }
            }
            State = AggiorningState.OK;
        }

        /// <summary>
        /// The files the run created under /Output/addedfiles become items of their own, placed in
        /// the solution folder.
        /// </summary>
        public void LoadAddedFiles(IAggiornoIDE ide, IMemoryStorage outputStorage)
        {
            SearchResult<IStorageItem> addedFiles = outputStorage.Retrieve("/Output/addedfiles");
            if (addedFiles.Found)
            {
                foreach (IStorageItem file in ((IStorageFolder)addedFiles.Element).ListItems())
                {
                    items.Add(new AddedTransformationItem(ide.SolutionService.Path, file.Name));
                }
            }
        }

        public void LoadExternalItems(IEnumerable<ITransformationItem> items, IAggiornoIDE ide)
        {
            this.items.AddRange(items);
        }

        /// <summary>
        /// The editor's selection (zero-based, end exclusive) becomes the one-based range of the
        /// item of its file; in the other contexts an item without selections is selected whole.
        /// </summary>
        public void FillSelectionRanges(IAggiornoIDE ide)
        {
            foreach (ITransformationItem item in items)
            {
                if (item.Selections.Count > 0)
                {
                    continue;
                }
                IRangeType range;
                if (ide.Context == IDEContext.SourceEditor)
                {
                    ITextSpan span = ide.TextEditorService.SelectionSpan;
                    range = NavigationTrackerFactory.CreateRange(span.StartLine + 1, span.StartColumn + 1, span.EndLine + 1, span.EndColumn + 1);
                }
                else
                {
                    string[] lines = ((TransformationItem)item).Contents.Split('\n');
                    range = NavigationTrackerFactory.CreateRange(1, 1, lines.Length, lines[lines.Length - 1].Length + 1);
                }
                List<IParameter> parameters = new List<IParameter>();
                if (TransformationArgs != null)
                {
                    foreach (KeyValuePair<string, string> argument in TransformationArgs.CreateDefaultParameters())
                    {
                        parameters.Add(new ParameterType() { Name = argument.Key, Value = argument.Value });
                    }
                }
                item.Selections.Add(NavigationTrackerFactory.CreateSelection(range, parameters));
            }
        }

        /// <summary>
        /// Lists every item by its storage id with its selections; the original names are the
        /// full paths of the files, under the solution's path.
        /// </summary>
        public void CreateRangesFile(string storagePath, string solutionPath, IMemoryStorage storage)
        {
            SelectedFileFragmentsType fragments = new SelectedFileFragmentsType();
            fragments.RootPath = solutionPath;
            List<FileType> files = new List<FileType>();
            foreach (ITransformationItem item in items)
            {
                FileType file = new FileType();
                file.Name = item.StorageId;
                file.OriginalName = item.InputFile;
                file.Selections = new List<ISelection>(item.Selections).ConvertAll(selection => (SelectionType)selection).ToArray();
                files.Add(file);
            }
            fragments.Files = files.ToArray();
            MemoryStorageUtils.CreateContentItemWithPath(storagePath, fragments.ToXmlDocument().OuterXml, storage);
        }

        public IHedornoAggiorningGenerator CreateHedornoAggiorningGenerator()
        {
            return new HedornoAggiorningGenerator();
        }

        public string GetNoOccurrencesFoundMessage()
        {
            return NoOccurrencesFoundMessage;
        }
    }
}
