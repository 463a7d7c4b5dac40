/*
 * Facade over the host IDE that the engine works through. It holds settable references to the host
 * services (solution, editor, undo, status, help, markers, tool windows and more) and adds methods
 * for selected files, notifications, a progress bar, logging and dialogs. IDEContext records where
 * an action started.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoIDE
    {
        IIDEServiceProvider IdeServiceProvider { get; set; }
        ISolutionExplorer SolutionService { get; set; }
        IUserInteractionService UIService { get; set; }
        ITextEditor TextEditorService { get; set; }
        IAggiornoOptions AggiornoOptions { get; set; }
        ISolutionFileProvider SolutionFileProvider { get; set; }
        IUndoService UndoService { get; set; }
        ITextFormatService TextFormatService { get; set; }
        IShellService ShellService { get; set; }
        ISessionLog SessionLog { get; set; }
        IDEContext Context { get; set; }
        IHelpProvider HelpProvider { get; set; }
        IStatusService StatusService { get; set; }
        IExceptionDialogProvider ExceptionDialogProvider { get; set; }
        IAggiorningCreationService AggiorningCreationService { get; set; }
        IMarkerCreationService MarkerCreationService { get; set; }
        IToolWindowService ToolWindowService { get; set; }

        FileInfo[] GetSelectedFiles();
        void Notify(string message);
        void Notify(Exception exception);
        /// <summary>
        /// Receives the smells found in each file along with an ApplySmellDelegate, whose signature
        /// matches IAggiornoProcess.ApplySmells.
        /// </summary>
        void NotifySmellResults(ApplySmellDelegate applySmellDelegate, IAggiorning aggiorning, Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> detectedSmells, IMemoryStorage storage);
        void NotifyAggiornoResults(IAggiorning aggiorning, IMemoryStorage storage);
        void NotifyAggiornoInlinePreview(IAggiorning aggiorning, IMemoryStorage storage);
        IContextGenerator GetTransformationContext();
        bool UsingValidEditor(string filePath);
        void CreateProgressBar(string initialMessage);
        ISearchPatternForm CreateSearchPatternForm();
        void StopProgressBar();
        void NotifyProgressBar(string message);
        void InitializeLog(string logPath, MessagingManager manager);
        /// <summary>
        /// Takes an IBaseDialog, while IUserInteractionService.ShowDialog takes a WinForms Form.
        /// </summary>
        DialogResult ShowDialog(IBaseDialog frmToShow);
    }
    public enum IDEContext
    {
        SourceEditor,
        CurrentDocument,
        SolutionExplorer,
        SolutionExplorerSmells,
        /// <summary>
        /// Aliases: TEXT_SELECTION equals SourceEditor (0), CURRENT_DOCUMENT equals CurrentDocument
        /// (1) and SELECTED_FILES equals SolutionExplorer (2), while SolutionExplorerSmells (3) has
        /// none. Because the values are shared, a switch cannot list an alias and its target as
        /// separate cases.
        /// </summary>
        TEXT_SELECTION = SourceEditor,
        CURRENT_DOCUMENT = CurrentDocument,
        SELECTED_FILES = SolutionExplorer
    }
}
