/*
 * Gathers the text change sets for numbered fragments of one file into a single merged change set
 * kept in memory storage. Execute reads an XML change set, strips the trailing digits from its
 * filePath to get the base name, then finds or creates the stored set for that name. It adds the
 * new changes, sorts them, and writes the result back to the same storage item. Fragments "page1"
 * and "page2" therefore accumulate in one item stored for "page".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    [Serializable]
    public class SelectionFragmentMergerAdapter : WorkflowAction
    {
        /// <summary>
        /// Folder holding one serialized change set per base file name; VerifyMergedDocumentsFolder
        /// creates it under the root on first use.
        /// </summary>
        public const string MergedDocumentsDirectoryId = "/MergedDocuments";

        /// <summary>
        /// Changes from newChangeSet are added to the existing ones, and the whole is kept in page
        /// order, as the printer applies them. The first argument is changed in place and returned,
        /// and duplicates are kept.
        /// </summary>
        private static TextChangeSet MergeChangeSets(TextChangeSet mergedChangeSet, TextChangeSet newChangeSet)
        {
            // Changes must be a List for the sort below. List.Sort is not stable, so changes with
            // equal starting positions may end up in any relative order.
            foreach (AbstractTextChange atc in newChangeSet.Changes)
            {
                mergedChangeSet.Changes.Add(atc);
            }
            ((List<AbstractTextChange>)mergedChangeSet.Changes).Sort(new StartingPositionComparer().Compare);
            return mergedChangeSet;
        }

        /// <summary>
        /// Get the merged input document. Return both a document and its storage representation
        /// </summary>
        private static Pair<TextChangeSet, IContentItem<string>> GetMergedDocumentForFile(string fileName, IMemoryStorage storage)
        {
            VerifyMergedDocumentsFolder(storage);
            IContentItem<string> mergedChangeSetStorage = null;
            TextChangeSet mergedChangeSet = null;

            // Every stored item is parsed in turn until one has a matching FilePath; the first
            // match wins.
            foreach (var storageItem in GetMergedDocumentsFolder(storage).ListItems())
            {
                var changeSetStorage = (IContentItem<string>)storageItem;
                using (XmlReader reader = XmlReader.Create(new StringReader(changeSetStorage.Content)))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(reader);
                    var changeSet = (TextChangeSet)TextChangeSet.ReadFrom(doc.DocumentElement);
                    if (changeSet.FilePath == fileName)
                    {
                        mergedChangeSet = changeSet;
                        mergedChangeSetStorage = changeSetStorage;
                        break;
                    }
                }
            }

            if (mergedChangeSet == null)
            {
                // A new set uses the base name as both paths, so later lookups by FilePath find
                // it. It is stored empty right away, and Execute overwrites the content after
                // merging.
                mergedChangeSet = new TextChangeSet(fileName, fileName, new List<AbstractTextChange>());
                StringWriter stringWriter = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(stringWriter))
                {
                    mergedChangeSet.WriteTo(writer);
                }
                mergedChangeSetStorage = MemoryStorageUtils.CreateContentItemWithPath(MergedDocumentsDirectoryId + "/" +
                                            MemoryStorageUtils.ItemName(fileName), stringWriter.ToString(), storage);
            }

            return new Pair<TextChangeSet, IContentItem<string>>(mergedChangeSet, mergedChangeSetStorage);

        }

        /// <summary>
        /// Creates the folder at the root only when a lookup of its path fails.
        /// </summary>
        private static void VerifyMergedDocumentsFolder(IMemoryStorage storage)
        {
            if (!storage.Retrieve(MergedDocumentsDirectoryId).Found)
                storage.CreateFolder(storage.RootFolder,
                                     MemoryStorageUtils.ItemName(MergedDocumentsDirectoryId));
        }

        /// <summary>
        /// Fails if the folder is absent, so VerifyMergedDocumentsFolder has to run first.
        /// </summary>
        private static IStorageFolder GetMergedDocumentsFolder(IMemoryStorage storage)
        {
            return (IStorageFolder)MemoryStorageUtils.RetrieveRequired(storage, MergedDocumentsDirectoryId);
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {

            // Element readers are registered before any change set is parsed from XML.
            ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.Decorations.ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.XHtml.ReadCodeReg.RegisterElements();
            XmlDocument xmldoc = ReadInputDocument(executionState.Storage, elementName);
            // The root element must carry a filePath attribute; if it is missing, Value is read
            // from null.
            string filePath = xmldoc.DocumentElement.Attributes["filePath"].Value;
            // The lazy prefix leaves all trailing digits to the index group: "Default.aspx12"
            // gives "Default.aspx" and "12".
            Match m = Regex.Match(filePath, @"^(?<filename>.*?)(?<index>\d+)$");
            string fileName = m.Groups["filename"].Value;

            TextChangeSet aChangeSet = (TextChangeSet)TextChangeSet.ReadFrom(xmldoc.DocumentElement);

            ///Find the merged document for the current file (or create a new empty one if not found)
            Pair<TextChangeSet, IContentItem<string>> mergedDocForFile = GetMergedDocumentForFile(fileName, executionState.Storage);

            ///Merge the merged document with the new changeset
            TextChangeSet currentMergedChangeSet = MergeChangeSets(mergedDocForFile.First, aChangeSet);

            ///Save the merged document in storage
            IContentItem<string> mergedChangeSetStorage = mergedDocForFile.Second;
            var stringWriter = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(stringWriter))
            {
                currentMergedChangeSet.WriteTo(writer);
            }
            // Replaces the stored XML with the full merged set, so the next fragment of this file
            // starts from it.
            mergedChangeSetStorage.Content = stringWriter.ToString();

        }

    }
}
