using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes;
using Zenletia.UI.Graphics.Classes.TransformationDetection;
using Zenletia.UI.Graphics.Forms;
using Zenletia.UI.AggiornoPkg.SearchReplaceMocks;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The class the IDE loads. Given the host's services it creates the add-in's own objects and
    /// starts one command per call; the work is done by the aggiornings it creates.
    /// </summary>
    public partial class AggiornoPackage
    {
        private readonly AggiornoIDE ide;
        private readonly ITransformationRegistry registry;
        private readonly PersistentAggiorningOptions options;

        public AggiornoPackage(IIDEServiceProvider serviceProvider)
        {
            this.registry = new TransformationRegistry();
            // The transformation lists of every assembly beside this one.
            this.registry.LoadFromXmlDocument(ConfigurationUtils.CreateConfigurationFileFromDirectory(
                Path.GetDirectoryName(typeof(AggiornoPackage).Assembly.Location)));
            this.ide = new AggiornoIDE(serviceProvider);
            this.ide.AggiorningCreationService = new AggiorningCreationService(this.ide, this.registry);
            // The add-in's own options, as they were kept.
            this.options = new PersistentAggiorningOptions();
            this.options.Load();
            this.ide.AggiornoOptions = this.options;
        }

        public IAggiornoIDE IDE
        {
            get { return ide; }
        }

        public ITransformationRegistry Registry
        {
            get { return registry; }
        }

        #region Commands

        /// <summary>
        /// Transforms the code selected in the text editor.
        /// </summary>
        public void TransformSelection()
        {
            Transform(IDEContext.SourceEditor, new FileInfo[] { new FileInfo(ide.TextEditorService.CurrentFilePath) });
        }

        /// <summary>
        /// Transforms the document open in the text editor.
        /// </summary>
        public void TransformCurrentDocument()
        {
            Transform(IDEContext.CurrentDocument, new FileInfo[] { new FileInfo(ide.TextEditorService.CurrentFilePath) });
        }

        /// <summary>
        /// Transforms the files selected in the solution explorer.
        /// </summary>
        public void TransformSelectedFiles()
        {
            Transform(IDEContext.SolutionExplorer, ide.GetSelectedFiles());
        }

        /// <summary>
        /// Looks for smells in the files selected in the solution explorer and lists them as tasks;
        /// the chosen ones are fixed by ApplySmells.
        /// </summary>
        public void FindSmells()
        {
            ide.Context = IDEContext.SolutionExplorerSmells;
            try
            {
                MessagingManager messagingManager = CreateMessagingManager();
                ISmell smell = CreateAggiorning(ide.GetSelectedFiles()).CreateSmell(ide);
                var detectedSmells = smell.StartSmellDetection(messagingManager);
                ide.NotifySmellResults(ApplySmells, smell, detectedSmells, new MemoryStorage());
            }
            catch (Exception e)
            {
                ide.Notify(e);
            }
        }

        /// <summary>
        /// Asks for a search pattern and its replacement and looks for it in the files selected in
        /// the solution explorer.
        /// </summary>
        public void SearchAndReplace()
        {
            ide.Context = IDEContext.SolutionExplorer;
            try
            {
                using (ISearchPatternForm form = ide.CreateSearchPatternForm())
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        IAggiorning aggiorning = ide.AggiorningCreationService.CreateSearchAndReplaceAggiorning(
                            new List<IAggiornoTask>(), CreateItems(ide.GetSelectedFiles()));
                        aggiorning.Transformation = new Zenletia.UI.Graphics.SearchReplace.SearchAndReplaceTransformation(form.SearchPatternText, form.ReplacePatternText);
                        var detectedSmells = AggiornoSearchAndReplaceApplier.GetDetectedSmells(aggiorning, form.SearchPatternText);
                        AggiornoSearchAndReplaceApplier applier = new AggiornoSearchAndReplaceApplier(ide, form.ReplacePatternText);
                        applier.ShowSearchResultsDialog(applier.ApplySmells, aggiorning, detectedSmells, new MemoryStorage(), ide.GetTaskWindow, ide);
                    }
                }
            }
            catch (Exception e)
            {
                ide.Notify(e);
            }
        }

        /// <summary>
        /// Edits the add-in's own options; OK writes them.
        /// </summary>
        public void EditOptions()
        {
            using (AggiornoOptionsDialog dialog = new AggiornoOptionsDialog(options))
            {
                ide.ShowDialog(dialog);
            }
        }

        #endregion

        /// <summary>
        /// One run: the transformation chosen for the context, the pages put into a storage with
        /// their selected ranges, the workflow, and the preview that writes the changes back on
        /// Apply.
        /// </summary>
        private void Transform(IDEContext context, FileInfo[] files)
        {
            ide.Context = context;
            try
            {
                MessagingManager messagingManager = CreateMessagingManager();
                IAggiorning aggiorning = CreateAggiorning(files);
                if (aggiorning.SelectTransformation(ide, messagingManager) == AggiorningState.OK)
                {
                    aggiorning.FillSelectionRanges(ide);
                    Run(aggiorning, new MemoryStorage(), messagingManager);
                }
            }
            catch (Exception e)
            {
                ide.Notify(e);
            }
        }

        /// <summary>
        /// Fixes the smells of the chosen tasks, one run for their transformation.
        /// </summary>
        private ITransformationResults ApplySmells(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage)
        {
            IAggiorning aggiorning = new Zenletia.Aggiorno.Core.Hedorno.HedornoAggiorningGenerator().CreateAggiorning(
                new List<IAggiornoTask>(tasks), ide.AggiorningCreationService);
            Run(aggiorning, storage, CreateMessagingManager());
            return new AggiorningResults(aggiorning, storage);
        }

        private void Run(IAggiorning aggiorning, IMemoryStorage storage, MessagingManager messagingManager)
        {
            aggiorning.SaveInformationToRepository(ide, storage);
            aggiorning.CreateRangesFile("Ranges/SelectedRanges.xml", ide.SolutionService.Path, storage);
            new AggiornoLauncher().StartProcess(aggiorning.Transformation, aggiorning.GenerateExecutionState(storage, messagingManager));
            aggiorning.LoadAddedFiles(ide, storage);
            ide.NotifyAggiornoResults(aggiorning, storage);
        }

        private IAggiorning CreateAggiorning(FileInfo[] files)
        {
            return ide.AggiorningCreationService.CreateAggiorning(CreateItems(files));
        }

        private static List<ITransformationItem> CreateItems(FileInfo[] files)
        {
            return new List<ITransformationItem>(Array.ConvertAll(files, file => (ITransformationItem)new TransformationItem(file)));
        }

        /// <summary>
        /// A new messaging manager per run, writing to Aggiorno.log in the temporary folder and to
        /// the session log.
        /// </summary>
        private MessagingManager CreateMessagingManager()
        {
            MessagingManager messagingManager = new MessagingManager();
            ide.InitializeLog(Path.Combine(Path.GetTempPath(), "Aggiorno.log"), messagingManager);
            return messagingManager;
        }
    }
}
