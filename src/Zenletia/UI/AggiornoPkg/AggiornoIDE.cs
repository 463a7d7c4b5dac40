using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.CodeContext;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The add-in's view of the IDE, built from the services the host's provider hands out. The
    /// smell and search results, the search pattern form, the error reports and the options are
    /// in the other parts of this class.
    /// </summary>
    public partial class AggiornoIDE : IAggiornoIDE, IAcceptanceDialogProperties
    {
        public AggiornoIDE(IIDEServiceProvider ideServiceProvider)
        {
            this.IdeServiceProvider = ideServiceProvider;
            this.SolutionService = (ISolutionExplorer)ideServiceProvider.GetIDEService(typeof(ISolutionExplorer));
            this.UIService = (IUserInteractionService)ideServiceProvider.GetIDEService(typeof(IUserInteractionService));
            this.TextEditorService = (ITextEditor)ideServiceProvider.GetIDEService(typeof(ITextEditor));
            this.SolutionFileProvider = (ISolutionFileProvider)ideServiceProvider.GetIDEService(typeof(ISolutionFileProvider));
            this.UndoService = (IUndoService)ideServiceProvider.GetIDEService(typeof(IUndoService));
            this.TextFormatService = (ITextFormatService)ideServiceProvider.GetIDEService(typeof(ITextFormatService));
            this.ShellService = (IShellService)ideServiceProvider.GetIDEService(typeof(IShellService));
            this.HelpProvider = (IHelpProvider)ideServiceProvider.GetIDEService(typeof(IHelpProvider));
            this.StatusService = (IStatusService)ideServiceProvider.GetIDEService(typeof(IStatusService));
            this.MarkerCreationService = (IMarkerCreationService)ideServiceProvider.GetIDEService(typeof(IMarkerCreationService));
            this.ToolWindowService = (IToolWindowService)ideServiceProvider.GetIDEService(typeof(IToolWindowService));
            this.ExceptionDialogProvider = new ExceptionDialogProvider(this.HelpProvider);
            this.SessionLog = new SessionLog();
        }

        #region Services

        public IIDEServiceProvider IdeServiceProvider { get; set; }
        public ISolutionExplorer SolutionService { get; set; }
        public IUserInteractionService UIService { get; set; }
        public ITextEditor TextEditorService { get; set; }
        public IAggiornoOptions AggiornoOptions { get; set; }
        public ISolutionFileProvider SolutionFileProvider { get; set; }
        public IUndoService UndoService { get; set; }
        public ITextFormatService TextFormatService { get; set; }
        public IShellService ShellService { get; set; }
        public ISessionLog SessionLog { get; set; }
        public IDEContext Context { get; set; }
        public IHelpProvider HelpProvider { get; set; }
        public IStatusService StatusService { get; set; }
        public IExceptionDialogProvider ExceptionDialogProvider { get; set; }
        public IAggiorningCreationService AggiorningCreationService { get; set; }
        public IMarkerCreationService MarkerCreationService { get; set; }
        public IToolWindowService ToolWindowService { get; set; }

        #endregion

        public FileInfo[] GetSelectedFiles()
        {
            return SolutionService.SelectedFiles;
        }

        public void Notify(string message)
        {
            ShellService.DisplayMessage(message);
        }

        /// <summary>
        /// Shows the preview of the run; Apply writes the output back into the files, Cancel
        /// leaves them unchanged. With "Show explain dialog" off the output is written as Apply
        /// writes it, without the preview.
        /// </summary>
        public void NotifyAggiornoResults(IAggiorning aggiorning, IMemoryStorage storage)
        {
            CommonOptions options = aggiorning.TransformationArgs as CommonOptions;
            if (options != null && !options.ShowExplain)
            {
                Apply(aggiorning, storage);
                return;
            }
            using (IBaseDialog dialog = aggiorning.CreateExplanationDialog(this, storage))
            {
                if (ShowDialog(dialog) == DialogResult.OK)
                {
                    Apply(aggiorning, storage);
                }
                else
                {
                    aggiorning.State = AggiorningState.Cancel;
                }
            }
        }

        private void Apply(IAggiorning aggiorning, IMemoryStorage storage)
        {
            UndoService.OpenContext(aggiorning.Transformation.Name);
            aggiorning.FinalizeProcess(this, storage);
            UndoService.CloseContext();
        }

        /// <summary>
        /// The preview shown in place is the same dialog.
        /// </summary>
        public void NotifyAggiornoInlinePreview(IAggiorning aggiorning, IMemoryStorage storage)
        {
            NotifyAggiornoResults(aggiorning, storage);
        }

        /// <summary>
        /// From the editor, the context knows the page's styles, ids and classes and the selected
        /// element; for files selected in the solution explorer it starts empty.
        /// </summary>
        public IContextGenerator GetTransformationContext()
        {
            if (Context == IDEContext.SourceEditor || Context == IDEContext.CurrentDocument)
            {
                ITextSpan span = TextEditorService.SelectionSpan;
                return new StyleInformationContextGenerator(TextEditorService.CurrentFilePath,
                    SolutionFileProvider.CreateSolutionFile(TextEditorService.CurrentFilePath).Contents,
                    span.StartLine, span.StartColumn, span.EndLine);
            }
            return new BasicContextGenerator();
        }

        public bool UsingValidEditor(string filePath)
        {
            return string.Compare(TextEditorService.CurrentFilePath, filePath, true) == 0;
        }

        #region Progress

        public void CreateProgressBar(string initialMessage)
        {
            StatusService.Update(0, initialMessage);
        }

        public void NotifyProgressBar(string message)
        {
            StatusService.Update(message);
        }

        public void StopProgressBar()
        {
            StatusService.Finish();
        }

        #endregion

        /// <summary>
        /// The manager writes to the log file, and its entries of this run are kept in the session
        /// log, which the preview shows as warnings.
        /// </summary>
        public void InitializeLog(string logPath, MessagingManager manager)
        {
            manager.Initialize(logPath);
            runMessagingManager = manager;
            SessionLog.Reset();
            manager.Logger.RegisterObserver((Zenletia.Aggiorno.SharedCommon.DesignPatterns.IObserver<ILogEntry>)SessionLog);
        }

        public DialogResult ShowDialog(IBaseDialog frmToShow)
        {
            return UIService.ShowDialog((Form)frmToShow);
        }

        #region IAcceptanceDialogProperties Members

        public Color SelectionBackgroundColor
        {
            get { return ColorTranslator.FromWin32(TextEditorService.SelectedTextBackColor); }
        }

        public Color SelectionForegroundColor
        {
            get { return ColorTranslator.FromWin32(TextEditorService.SelectedTextForeColor); }
        }

        #endregion
    }
}
