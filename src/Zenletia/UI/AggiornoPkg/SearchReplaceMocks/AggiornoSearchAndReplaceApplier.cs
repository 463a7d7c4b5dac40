/*
 * Runs a structural search over project files and turns the matches the user keeps into
 * replacements. GetDetectedSmells compiles the search pattern once and matches it against each
 * transformation item's contents, giving match positions for each file. ShowSearchResultsDialog
 * turns those positions into tasks in a task window. ApplySmells builds an aggiorning from the
 * chosen tasks and runs the replacement over the documents held in memory storage. Storage is the
 * shared state: the aggiorning saves into it, the selected ranges are read back from
 * "/Ranges/SelectedRanges.xml", documents are read from "/Source" and results are written under
 * "/Output".
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon;
using Zenletia.Aggiorno.SharedCommon.Logging;
using ASPNETParser;
using EnvDTE;
using CompletMatchResultInformation = Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils.CompleteMatchResultInformation;
using DocumentsInMemoryEntryPoint = Zenletia.Aggiorno.SmartSearchAndReplaceEngine.EntryPoints.DocumentsInMemoryEntryPoint;
using Microsoft.VisualStudio.Shell.Interop;
using System.Xml.XPath;
using System.Xml;
using System.Linq;
using System.IO;
using Zenletia.Aggiorno.Navigation;
using Zenletia.UI.Graphics.SearchReplace;
using Zenletia.Aggiorno.Core.Hedorno;


namespace Zenletia.UI.AggiornoPkg.SearchReplaceMocks
{
    public class AggiornoSearchAndReplaceApplier
    {
        private IAggiornoIDE ide;
        /// <summary>
        /// Replacement text handed to the replacement engine in ApplySmells; the search side of
        /// that call comes from the selected ranges file, not from this field.
        /// </summary>
        private string replacePattern;

        public AggiornoSearchAndReplaceApplier(IAggiornoIDE ide, string replacePattern)
        {
            this.ide = ide;
            this.replacePattern = replacePattern;
        }

        /// <summary>
        /// It is assumed that the aggiorning is already prepared, the only thing missing is that
        /// all of the items must be executed.
        /// </summary>
        public static Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> GetDetectedSmells(IAggiorning aggiorno, string pattern)
        {
            Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> detectedSmells = new Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>>();
            // Compiled once and reused for every file, so each file is matched against the same
            // matcher.
            var patternCompiler = GeneratePatternCompiler(pattern);
            foreach (var transformationItem in aggiorno.Items)
            {
                // Only concrete TransformationItem entries have contents to search; any other item
                // gets no entry in the result, so its file never reaches the dialog.
                if (transformationItem is Aggiorno.Core.Common.Transformation.TransformationItem)
                {
                    var changes = GetCurrentFileChangesPositions(((Aggiorno.Core.Common.Transformation.TransformationItem)transformationItem).SolutionFile.Contents, patternCompiler);
                    // The key is a new FileInfo built from the input path; ShowSearchResultsDialog
                    // later uses its FullName as the task's file name.
                    detectedSmells.Add(new FileInfo(transformationItem.InputFile), changes);
                }
            }
            return detectedSmells;
        }

        public void ShowSearchResultsDialog(ApplySmellDelegate applySmellDelegate, IAggiorning aggiorning, 
            Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> detectedSmells, IMemoryStorage storage, 
            TaskWindowCreatorFunction taskWindowProviderCreator,
            IAggiornoIDE ide)
        {
            ITaskWindowProvider window = taskWindowProviderCreator();
            // Cleared first so tasks from an earlier search don't stay alongside the new ones.
            window.Clear();
            bool found = false;
            foreach (var item in detectedSmells.Keys)
            {
                var itemSmels = detectedSmells[item];
                // The ide argument, not the instance field, supplies the marker service here and
                // the notification below.
                var searchTasks = CreateTasksForFile(item.FullName, aggiorning.Transformation, itemSmels, ide.MarkerCreationService);
                // Accumulates across files: one file with any task is enough for the window to be
                // shown.
                found |= searchTasks.Any();
                window.AddTasks(searchTasks);
            }
            // Without any match the user is told so instead of being shown an empty list.
            if (!found)
            {
                ide.Notify(aggiorning.GetNoOccurrencesFoundMessage());
                return;
            }
            window.Show(applySmellDelegate, storage);
        }

        private IEnumerable<IAggiornoTask> CreateTasksForFile(string fileName, ITransformation transformation, IEnumerable<ISmellPositionInfo> smells, IMarkerCreationService markerCreationService)
        {
            List<IAggiornoTask> tasks = new List<IAggiornoTask>();
            foreach (ISmellPositionInfo smell in smells)
            {
                // Every smell must carry the complete match information the task needs; a smell of
                // any other type stops the whole file with an exception.
                if (!(smell is Zenletia.UI.Graphics.SearchReplace.SearchAndReplaceSmellPositionInfo))
                {
                    throw new InvalidOperationException("Search and replace match information was expected");
                }
                var newTask = new Zenletia.UI.Graphics.SearchReplace.SearchAndReplaceTask(transformation, fileName,
                    smell.InitialRow - 1, smell.InitialColumn - 1, smell.FinalRow - 1, smell.FinalColumn,
                    markerCreationService, ((Zenletia.UI.Graphics.SearchReplace.SearchAndReplaceSmellPositionInfo)smell).CompleteMatchInformation);

                tasks.Add(newTask);
            }
            return tasks;
        }

        /// <summary>
        /// Finds the positions of the matches of the compiled pattern in the given file contents.
        /// </summary>
        private static List<ISmellPositionInfo> GetCurrentFileChangesPositions(string fileContents, Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers.ISequenceMatcher<Aggiorno.XHtml.BaseHtmlElement> compiledPattern)
        {
            var answer = new List<ISmellPositionInfo>();
            // The file text is parsed the same way as the pattern, then the tree is walked depth
            // first for node sequences the compiled matcher accepts.
            var traverser = Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal.SearchTraverserFactory.Create(Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal.TraverseStrategy.DepthFirst, compiledPattern, GetDocumentFromString(fileContents, Aggiorno.SharedCommon.Logging.StaticMessagingManager.Instance));
            var results = traverser.Match();
            foreach (Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils.IMatchResult<Aggiorno.XHtml.BaseHtmlElement> match in results)
            {
                // The four boundary values of the matched node list become the smell's position in
                // the order the array holds them, and the match's bindings are kept together with
                // the whole file text.
                int[] matchBoundaries = Aggiorno.Core.Common.Utils.SimpleAstUtils.GetElementListBoundaries(match.MatchedNodes);
                answer.Add(new SearchAndReplaceSmellPositionInfo(matchBoundaries[0], matchBoundaries[1], matchBoundaries[2], matchBoundaries[3],
                    new CompletMatchResultInformation(match.Bindings, fileContents)));

            }
            return answer;
        }


        public static Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers.ISequenceMatcher<Aggiorno.XHtml.BaseHtmlElement> GeneratePatternCompiler(string pattern)
        {
            Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler.PatternCompiler compiler = new Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler.PatternCompiler();
            var preprocessor = new Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler.PatternPreprocessor();
            // The pattern goes through the preprocessor and then the same parse used for files, so
            // blanks are stripped from the pattern as from the documents and both trees take the
            // same shape.
            return compiler.Compile(GetDocumentFromString(preprocessor.Preprocess(pattern), Aggiorno.SharedCommon.Logging.StaticMessagingManager.Instance));
        }

        // I won't check this one, will assume the detection algorithms only work with
        // html, php and other instances that have been translated correctly
        public static Aggiorno.AspNet.AspNetElement GetDocumentFromString(string documentText, MessagingManager messagingManager)
        {
            XmlDocument parseAspToXml = ParserFunctions.ParseASPToXml(documentText, messagingManager);
            // Blanks between elements are layout: the search neither matches nor binds them.
            foreach (XmlNode spaces in parseAspToXml.SelectNodes("//*[local-name() = 'Spaces']").Cast<XmlNode>().ToList())
                spaces.ParentNode.RemoveChild(spaces);
            // Register mappings for reading from the DOM elements
            Aggiorno.SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            // Element mappings are registered just before reading, and the cast requires the XML
            // root to read back as an AspNetElement, otherwise it throws.
            return (Aggiorno.AspNet.AspNetElement)
                (Aggiorno.AspNet.AspNetElement.ReadFrom(parseAspToXml.DocumentElement));
        }

        public ITransformationResults ApplySmells(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage)
        {
            
            // A copy of the given tasks is used to build the aggiorning; a second copy goes to the
            // replacement engine below.
            List<IAggiornoTask> selectedTasks = new List<IAggiornoTask>(tasks);
            HedornoAggiorningGenerator generator = new Zenletia.Aggiorno.Core.Hedorno.HedornoAggiorningGenerator();
            IAggiorning ag = generator.CreateAggiorning(selectedTasks, ide.AggiorningCreationService);
            // Order matters: the aggiorning's information is saved to storage, CreateRangesFile
            // writes the ranges for the selected tasks, and only after that can the ranges file be
            // read back.
            ag.SaveInformationToRepository(ide, storage);
            ag.CreateRangesFile("Ranges/SelectedRanges.xml", ide.SolutionService.Path, storage);
            // The ranges file's text, not the user's original search text, is the pattern handed
            // to the replacement engine.
            var pattern = ((IContentItem<string>)MemoryStorageUtils.RetrieveRequired(storage, "/Ranges/SelectedRanges.xml")).Content;
            var smellApplier = new DocumentsInMemoryEntryPoint();
            Dictionary<string, string> documents = GetDocumentsFromStorage(storage);
            // The results map each document name to its new text, paired with a navigation tracker
            // of the changes made.
            var results = smellApplier.ApplyReplacements(documents, pattern, replacePattern, new List<IAggiornoTask>(tasks));
            FillOutputStorageWithResults(storage, results);
            // FinalizeProcess runs only after the Output folder has been filled.
            ag.FinalizeProcess(ide, storage);
            return new SearchAndReplaceTransformationResults(ag, results);
        }

        /// <summary>
        /// Will fill the Output folder of the given storage with the updated content. Also, the changes
        /// for the given files will be added.
        /// </summary>
        /// <returns>The new navigation item</returns>
        private static NavigationTrackerType FillOutputStorageWithResults(IMemoryStorage storage, Dictionary<string, Pair<string, NavigationTrackerType>> input)
        {
            // Any previous Output folder is removed as a whole, so files from an earlier run that
            // are missing from this result don't remain.
            var outputResult = storage.Retrieve("Output");
            NavigationTrackerType tracker = null;

            if (outputResult.Found)
            {
                storage.RootFolder.RemoveChild(outputResult.Element);
            }
            {
                foreach (var item in input)
                {
                    // Each document name becomes a path under Output, and its change tracker is
                    // serialized beside it: "Default.aspx" gives "/Output/Default.aspx" and
                    // "/Output/FileChanges/Default.aspx.nav.xml".
                    MemoryStorageUtils.CreateContentItemWithPath("/Output/" + item.Key, item.Value.First, storage);

                        StringWriter writer = new StringWriter();
                        // The tracker writes itself as text through the writer, which is closed
                        // before its text is taken.
                        item.Value.Second.Write(writer);
                        writer.Close();
                        MemoryStorageUtils.CreateContentItemWithPath("/Output/FileChanges/" + item.Key + ".nav.xml", writer.ToString(), storage);
                }
            }
            return tracker;
        }

        private static Dictionary<string, string> GetDocumentsFromStorage(IMemoryStorage storage)
        {
            Dictionary<string, string> answer = new Dictionary<string, string>();
            // Only direct string content items of the Source folder are read, keyed by item name;
            // nested folders and other item kinds are skipped.
            IStorageFolder sourceFolder = (IStorageFolder)MemoryStorageUtils.RetrieveRequired(storage, "/Source");
            foreach (var child in sourceFolder.ListItems())
            {
                if (child is IContentItem<string>)
                {
                    answer.Add(child.Name, ((IContentItem<string>)child).Content);
                }
            }
            return answer;
        }


        #region Messaging Manager Adapter
        private static MessagingManager InitializeMessagingManager(IAggiornoIDE ide)
        {
            string logFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Aggiorno.log");
            var manager = new Zenletia.Aggiorno.SharedCommon.Logging.MessagingManager();
            ide.InitializeLog(logFile, manager);
            return manager;
        }
        #endregion Messaging Manager Adapter

    }
}
