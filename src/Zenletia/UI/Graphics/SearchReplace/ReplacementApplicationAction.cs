/*
 * Applies a replacement pattern to each selected range of each file listed in a text-range XML
 * document held in the execution state's storage, and writes one serialized change set per file.
 * For each range it reuses the bindings and full content of a search-and-replace task at the same
 * position. If no such task exists, it re-extracts the range from the /Source copy and matches
 * searchPattern against it. ReplacementApplier then produces the new text, which becomes a
 * ReplaceChange, and the changes are sorted and stored under /intermediate/changes. Execute needs
 * the storage item named elementName, the /Source copy of each file and a "tasks" list among the
 * extra arguments.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Katalight;
using System.Xml;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Replacement;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.UI.AggiornoPkg.SearchReplaceMocks;

namespace Zenletia.UI.Graphics.SearchReplace
{
    public class ReplacementApplicationAction : WorkflowAction
    {
        /// <summary>
        /// Replacement template passed to ReplacementApplier for every range.
        /// </summary>
        private readonly string replacement;
        /// <summary>
        /// Pattern compiled only for ranges that have no matching task.
        /// </summary>
        private readonly string searchPattern;

        public ReplacementApplicationAction(string searchPattern, string replacement)
        {
            this.searchPattern = searchPattern;
            this.replacement = replacement;
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {
            //Assuming we already have the file on memory
            IStorageItem selectedFragmentsStorageItem = MemoryStorageUtils.RetrieveRequired(executionState.Storage, elementName);
            // Must be a List<IAggiornoTask>, as both this cast and the later tasks.Find require.
            List<IAggiornoTask> extraArgTasks = (List<IAggiornoTask>)executionState.GetExtraArgument("tasks");

            XmlDocument originalSelectedFragmentsDocument = new XmlDocument();
            originalSelectedFragmentsDocument.LoadXml(((IContentItem<string>)selectedFragmentsStorageItem).Content);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(originalSelectedFragmentsDocument.NameTable);
            // The fragment elements live in this namespace, so the XPath queries below need the tr
            // prefix bound to it.
            nsmgr.AddNamespace("tr", @"urn:textranges.ais");
            foreach (XmlElement fileElement in originalSelectedFragmentsDocument.SelectNodes("/tr:SelectedFileFragments/tr:Files/tr:File", nsmgr))
            {
                // Name locates the /Source copy and names the output item; OriginalName is only
                // compared against task file names.
                string fileNameAttribute = fileElement.Attributes["Name"].Value;
                string originalFileName = fileElement.Attributes["OriginalName"].Value;
                List<AbstractTextChange> fileChanges = new List<AbstractTextChange>();
                foreach (XmlElement rangeElement in fileElement.SelectNodes("tr:Selections/tr:Selection/tr:Range", nsmgr))
                {
                    // The order is StartLine, StartColumn, EndLine, EndColumn; a missing attribute
                    // or a non-numeric value throws and ends the whole Execute.
                    int[] coordinates = new int[4]{int.Parse(rangeElement.Attributes["StartLine"].Value),
                int.Parse(rangeElement.Attributes["StartColumn"].Value),
                int.Parse(rangeElement.Attributes["EndLine"].Value),
                int.Parse(rangeElement.Attributes["EndColumn"].Value)};
                    // Range values are one larger than the task's, because LocateCorrespondingTask
                    // subtracts one. For example, Range StartLine 4, StartColumn 7 matches a task
                    // with StartLine 3, StartColumn 6.
                    IAggiornoTask relatedTask = LocateCorrespondingTask(extraArgTasks, originalFileName, coordinates);
                    // Fetched for every range, though only the fallback branch reads it.
                    var originalDocument = (IContentItem<string>) MemoryStorageUtils.RetrieveRequired(executionState.Storage,MemoryStorageUtils.PathCombine("/Source",fileNameAttribute));
                    IBindingSet completeFileBinding;
                    string completeDocumentContent;
                    if (relatedTask != null)
                    {
                        // A matched task already holds its bindings and the complete document they
                        // refer to, so no new matching is needed.
                        CompleteMatchResultInformation result = ((ISearchAndReplaceTask)relatedTask).MatchResultInformation;
                        completeFileBinding = result.Bindings;
                        completeDocumentContent = result.CompleteDocumentContent;
                    }
                    else
                    {
                        // In this fallback, the bindings come from matching searchPattern against
                        // just the extracted range, and the content is that fragment rather than
                        // the whole file.
                        var newBindings = ObtaingNewBindingsFromExtractedFragment(fileNameAttribute, coordinates,
                                                                                  originalDocument);
                        completeFileBinding = newBindings.First;
                        completeDocumentContent = newBindings.Second;
                    }

                    var replacementApplier = new ReplacementApplier(completeDocumentContent, replacement);

                    // The result is the new text for this range, recorded below as one replace
                    // change.
                    string changedText = replacementApplier.ApplyChanges(completeFileBinding);
                    CreateReplaceChange(fileChanges, coordinates, changedText);
                }
                string serializedChangeSetDocument = CreateAndSerializeChangeSetDocument(fileNameAttribute, fileChanges);
                // One change set is stored per File element, under the item name of Name; it is
                // written even when the file has no ranges.
                MemoryStorageUtils.CreateContentItemWithPath(@"/intermediate/changes/" + MemoryStorageUtils.ItemName(fileNameAttribute), serializedChangeSetDocument, executionState.Storage);
            }
        }

        private static string CreateAndSerializeChangeSetDocument(string fileName, List<AbstractTextChange> fileChanges)
        {
            var comparer = new StartingPositionComparer();
            // Changes are sorted by start position before the set is built, because ranges arrive
            // in XML order.
            fileChanges.Sort(comparer.Compare);

            var changeSet = new TextChangeSet(fileName, fileName, fileChanges);

            StringWriter stringWriter = new StringWriter();
            // Disposing the XmlWriter flushes its output into stringWriter before the text is
            // read; ToString still returns the text after Close.
            using (var xmlWriter = XmlWriter.Create(stringWriter))
            {
                changeSet.WriteTo(xmlWriter);
            }
            stringWriter.Close();
            return stringWriter.ToString();
        }

        /// <summary>
        /// The change spans the range with the end column reduced by one; for example, columns 5 to
        /// 12 in the XML become 5 to 11.
        /// </summary>
        private static void CreateReplaceChange(List<AbstractTextChange> fileChanges, int[] coordinates, string replacedText)
        {
            //End should be -1!!
            fileChanges.Add(new ReplaceChange(coordinates[0], coordinates[1], coordinates[2], coordinates[3] - 1, replacedText));
        }

        private static IAggiornoTask LocateCorrespondingTask(List<IAggiornoTask> tasks, string originalFileName, int[] coordinates)
        {
            // Only tasks with HasSamePosition qualify. File names are compared case-insensitively,
            // and all four task coordinates must equal the range's coordinates minus one. Find
            // returns the first such task or null.
            return tasks.Find(task => ((ISearchAndReplaceTask)task).HasSamePosition && string.Compare(task.FileName, originalFileName, true) == 0 &&
                                      task.StartColumn == coordinates[1] - 1 && task.StartLine == coordinates[0] - 1 &&
                                      task.EndColumn == coordinates[3] - 1 && task.EndLine == coordinates[2] - 1);

        }

        private Pair<IBindingSet, string> ObtaingNewBindingsFromExtractedFragment(string fileName, int[] coordinates, IContentItem<string> document)
        {
            // The arguments go column first, then line, for both the start and the end.
            string documentAsStringContent = TextExtractionUtilities.ExtractStringFromString(coordinates[1], coordinates[0],
                                                                        coordinates[3], coordinates[2], fileName,
                                                                        document.Content);
            var matcher = AggiornoSearchAndReplaceApplier.GeneratePatternCompiler(searchPattern);
            var fileToSearch = AggiornoSearchAndReplaceApplier.GetDocumentFromString(documentAsStringContent, Zenletia.Aggiorno.SharedCommon.Logging.StaticMessagingManager.Instance);
            // Matching starts at offset 0 of the fragment; a failed match aborts the whole Execute
            // with the exception below.
            var result = matcher.Match(fileToSearch.Content, 0);
            if (!result.Matched)
                throw new InvalidOperationException("Problem while appling replacement on adjusted tasks");
            return new Pair<IBindingSet, string>(result.Bindings, documentAsStringContent);
        }
    }
}
