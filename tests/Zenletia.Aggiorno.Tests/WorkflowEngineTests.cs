/*
 * Tests for the workflow engine running over in-memory storage. Each test seeds a fresh
 * MemoryStorage, builds an ExecutionState through NewState, and then runs the engine or the
 * messaging path. The first test stores serialized change sets under /intermediate/changes/. It
 * then chains a merge pass and a print pass, and checks the printed page and its navigation file
 * under /Output. The other tests cover a ForEach over a folder that is absent and the route a
 * formatted user message takes into a session log.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zenletia.Aggiorno.Core.Common.GlobalState;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Queriers;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The workflow engine over the memory storage: selection fragments' change sets merged per
    /// page and printed onto the page's text.
    /// </summary>
    [TestClass]
    public class WorkflowEngineTests
    {
        private const string Page = "<p>one</p>\n<p>two</p>\n<p>three</p>\n";

        /// <summary>
        /// The same Context instance is handed to both the state and the service provider, so they
        /// share one context.
        /// </summary>
        private static ExecutionState NewState(IMemoryStorage storage, MessagingManager messagingManager)
        {
            var context = new Context("test", null);
            return new ExecutionState(storage, context, messagingManager, new AggiornoServiceProvider(context));
        }

        private static void StoreChangeSet(IMemoryStorage storage, string fragmentName, params AbstractTextChange[] changes)
        {
            // The using block disposes the XmlWriter, which flushes its buffered output before
            // writer.ToString() reads the text.
            var writer = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(writer))
                new TextChangeSet(fragmentName, fragmentName, new List<AbstractTextChange>(changes)).WriteTo(xml);
            MemoryStorageUtils.CreateContentItemWithPath("/intermediate/changes/" + fragmentName, writer.ToString(), storage);
        }

        [TestMethod]
        public void FragmentChangesAreMergedAndPrintedInPositionOrder()
        {
            IMemoryStorage storage = new MemoryStorage();
            MemoryStorageUtils.CreateContentItemWithPath("/Source/page.aspx", Page, storage);
            // The later fragment holds the earlier change: the merged set is not in page order.
            StoreChangeSet(storage, "page.aspx1", new ReplaceChange(3, 4, 3, 8, "THREE"));
            StoreChangeSet(storage, "page.aspx2", new InsertChange(1, 3, " class=\"a\""));

            // Merging must finish first, because the printer reads only the merged directory.
            new SequenceCombinator(
                new ForEachCombinator("/intermediate/changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator(SelectionFragmentMergerAdapter.MergedDocumentsDirectoryId, new TextReplacementsPrinterAdapter()))
                .Execute(NewState(storage, new MessagingManager()));

            var output = MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(storage, "/Output/page.aspx");
            // Line endings are normalized so the comparison holds however the printer ends lines.
            Assert.AreEqual("<p class=\"a\">one</p>\n<p>two</p>\n<p>THREE</p>\n", output.Content.Replace("\r\n", "\n"));
            Assert.IsTrue(storage.Retrieve("/Output/FileChanges/page.aspx.nav.xml").Found);
        }

        [TestMethod]
        public void ForEachOverAMissingFolderStopsTheSequence()
        {
            IMemoryStorage storage = new MemoryStorage();
            // Storage is empty, so the changes folder does not exist and the sequence throws
            // instead of skipping it.
            Assert.ThrowsExactly<System.InvalidOperationException>(() =>
                new SequenceCombinator(new ForEachCombinator("/intermediate/changes/", new SelectionFragmentMergerAdapter()))
                    .Execute(NewState(storage, new MessagingManager())));
        }

        [TestMethod]
        public void UserMessagesReachTheSessionLogWithTheirTextAndPosition()
        {
            var messagingManager = new MessagingManager();
            var sessionLog = new SessionLog();
            messagingManager.Logger.RegisterObserver(sessionLog);
            // CurrentFilePath is set before writing, because the entry's file name is taken from
            // it.
            messagingManager.CurrentFilePath = "page.aspx";

            messagingManager.WriteFormattedUserMessage(4, 2, "BodyLinkAttributeNotMapped", "\"link\"");

            ILogEntry entry = new List<ILogEntry>(sessionLog.Entries)[0];
            Assert.AreEqual("page.aspx", entry.FileName);
            Assert.AreEqual(4, entry.Line);
            StringAssert.Contains(entry.Message, "\"link\" attribute of body");
        }
    }
}
