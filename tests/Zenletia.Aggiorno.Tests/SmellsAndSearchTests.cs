using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using VisualStudio.StandIn;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Hedorno;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Replacement;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal;
using Zenletia.Aggiorno.Transformers;
using BaseHtmlElement = Zenletia.Aggiorno.XHtml.BaseHtmlElement;
using Zenletia.UI.AggiornoPkg;
using Zenletia.UI.AggiornoPkg.SearchReplaceMocks;
using Zenletia.UI.Graphics.SearchReplace;
using Zenletia.UI.Graphics.TextEditor;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// Smell detection and fixing, the smart search and replace with its pattern form, and the
    /// pattern engine. The commands run with the IDE stand-in's services; the task window is
    /// answered by checking tasks of its control and applying them.
    /// </summary>
    [TestClass]
    public class SmellsAndSearchTests
    {
        /// <summary>
        /// Unique per test: CreateFolder sets it before each test and DeleteFolder removes it
        /// afterwards, so pages from one test never reach another.
        /// </summary>
        private string folder;

        #region Stand-ins answering the windows

        /// <summary>
        /// A tool window that, instead of being shown, lets the test act on its control.
        /// </summary>
        private class AnsweringToolWindowService : IToolWindowService, IToolWindow
        {
            /// <summary>
            /// Runs synchronously inside Show with the control that FindToolWindow created, so the
            /// test sees the tasks at the moment the package would display the window.
            /// </summary>
            private readonly Action<AggiornoTaskControl> answer;

            public AnsweringToolWindowService(Action<AggiornoTaskControl> answer)
            {
                this.answer = answer;
            }

            public object FindToolWindow(Type type)
            {
                // A new control of the requested type is created on every call and replaces the
                // previous one; Show later casts it to AggiornoTaskControl, so any other window
                // type would throw InvalidCastException there.
                Control = (IToolWindowControl)Activator.CreateInstance(type);
                return this;
            }

            public IToolWindowControl Control { get; set; }
            public string Title { get; set; }
            public bool Visible { get { return false; } }
            public TaskControlShowMode ShowMode { get { return TaskControlShowMode.Floating; } }

            public void Show()
            {
                answer((AggiornoTaskControl)Control);
            }

            public void Hide()
            {
            }
        }

        private class RecordingShellService : IShellService
        {
            /// <summary>
            /// Every text passed to DisplayMessage, in call order; the no-matches test looks for
            /// the package's own message here.
            /// </summary>
            public List<string> Messages = new List<string>();

            public void DisplayMessage(string message)
            {
                Messages.Add(message);
            }
        }

        #endregion

        [TestInitialize]
        public void CreateFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so the folder name is unique and
            // contains only valid path characters.
            folder = Path.Combine(Path.GetTempPath(), "SmellsAndSearchTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TestCleanup]
        public void DeleteFolder()
        {
            // The delete is recursive, so the pages and anything written beside them go too; it
            // throws if a file in the folder is still open.
            Directory.Delete(folder, true);
        }

        private string CreatePage(string name, string text)
        {
            string page = Path.Combine(folder, name);
            File.WriteAllText(page, text);
            return page;
        }

        private AggiornoPackage CreatePackage(IUserInteractionService ui, IShellService shell, Action<AggiornoTaskControl> taskWindow, params string[] selectedFiles)
        {
            IDEServiceProvider services = IDEServiceProvider.Create(folder, selectedFiles, new TextEditor(selectedFiles[0], 0, 0, 0, 0));
            services.AddService(typeof(IUserInteractionService), ui);
            services.AddService(typeof(IShellService), shell);
            services.AddService(typeof(IToolWindowService), new AnsweringToolWindowService(taskWindow));
            return new AggiornoPackage(services);
        }

        /// <summary>
        /// Answers the search pattern form, once it is shown, with the pattern and replacement.
        /// </summary>
        private static Timer AnswerSearchPatternForm(string pattern, string replacement)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, which ShowDialog keeps
            // pumping, so the tick fires while the pattern form is up.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The open forms are copied to a list first, because answering a modal form closes
                // it and changes Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    SearchPatternForm patternForm = form as SearchPatternForm;
                    if (patternForm != null)
                    {
                        // The timer stops before answering so a later tick cannot answer again;
                        // setting DialogResult to OK ends the form's ShowDialog.
                        timer.Stop();
                        patternForm.SearchPatternText = pattern;
                        patternForm.ReplacePatternText = replacement;
                        patternForm.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            // Returned so the caller's using block disposes it, which also stops polling if the
            // form never appeared.
            return timer;
        }

        #region Jobs through the package

        [TestMethod]
        public void FindSmellsListsEachSmellAndFixesOnlyTheChosenOnes()
        {
            string images = CreatePage("images.aspx", "<html>\n<body>\n<img src=\"a.png\">\n<img src=\"b.png\">\n<img src=\"c.png\">\n</body>\n</html>\n");
            string form = CreatePage("form.htm", "<html>\n<body>\n<textarea name=\"t\"></textarea>\n</body>\n</html>\n");
            string script = CreatePage("script.html", "<html>\n<head>\n<script>var a;</script>\n</head>\n</html>\n");
            List<IAggiornoTask> listed = null;
            // The dialog answer picks AddAltTextToImage and sets its alternate text to "Picture".
            AnsweringUIService ui = new AnsweringUIService(TestHelpers.Choose<AddAltTextToImageArgs>("AddAltTextToImage", args => args.AlternateText = "Picture"));
            AggiornoPackage package = CreatePackage(ui, new RecordingShellService(), control =>
            {
                listed = control.Tasks.ToList();
                // Only the first two alt-text tasks in list order are checked, so the third image
                // must come out unchanged.
                foreach (IAggiornoTask task in listed.Where(t => t.Transformation.Id == "AddAltTextToImage").Take(2))
                {
                    task.Checked = true;
                }
                control.ApplyCheckedTasks();
            }, images, form, script);

            package.FindSmells();

            CollectionAssert.AreEquivalent(
                new[] { "AddAltTextToImage@images.aspx:2", "AddAltTextToImage@images.aspx:3", "AddAltTextToImage@images.aspx:4",
                    "AddColsToTextArea@form.htm:2", "AddRowsToTextArea@form.htm:2", "AddTypeToScript@script.html:2" },
                listed.Select(t => t.Transformation.Id + "@" + Path.GetFileName(t.FileName) + ":" + t.StartLine).ToArray());
            // One OptionDialog serves the whole run across all three pages, followed by the
            // preview.
            Assert.AreEqual(1, ui.OptionDialogs);
            Assert.IsTrue(ui.PreviewShown);
            // The alt attribute goes before src on the two checked images only.
            Assert.AreEqual("<html>\n<body>\n<img alt=\"Picture\" src=\"a.png\">\n<img alt=\"Picture\" src=\"b.png\">\n<img src=\"c.png\">\n</body>\n</html>\n", File.ReadAllText(images));
            StringAssert.Contains(File.ReadAllText(form), "<textarea name=\"t\">");
        }

        [TestMethod]
        public void SearchAndReplaceRewritesOnlyTheChosenMatchesKeepingTheirContent()
        {
            // The first font writes COLOR in upper case, yet both fonts are listed, so the
            // attribute name matches regardless of case.
            string page = CreatePage("fonts.aspx", "<html>\n<body>\n<font COLOR=\"red\" size=\"2\">Hot <b>news</b></font>\n<font color=\"blue\">Cold</font>\n</body>\n</html>\n");
            int listed = 0;
            AggiornoPackage package = CreatePackage(new AnsweringUIService(dialog => DialogResult.OK), new RecordingShellService(), control =>
            {
                listed = control.Tasks.Count;
                // Only the first task (the red font) is checked; the blue font must stay as it
                // was.
                control.Tasks[0].Checked = true;
                control.ApplyCheckedTasks();
            }, page);

            // $c binds the color value, $rest binds the remaining attributes (empty for the blue
            // font) and $x... binds all children, markup included.
            using (AnswerSearchPatternForm("<font color=\"$c\" $rest>$x...</font>", "<span style=\"color:$c\" $rest>$x...</span>"))
            {
                package.SearchAndReplace();
            }

            Assert.AreEqual(2, listed);
            // The size attribute comes through $rest, and "Hot <b>news</b>" comes through $x...
            // exactly as written.
            Assert.AreEqual("<html>\n<body>\n<span style=\"color:red\" size=\"2\">Hot <b>news</b></span>\n<font color=\"blue\">Cold</font>\n</body>\n</html>\n", File.ReadAllText(page));
        }

        [TestMethod]
        public void SearchWithoutMatchesTellsNoOccurrencesWereFound()
        {
            string page = CreatePage("plain.htm", "<html>\n<body>\n<p>Nothing here</p>\n</body>\n</html>\n");
            RecordingShellService shell = new RecordingShellService();
            bool windowShown = false;
            // The callback only records that the window was shown; with no matches it must never
            // run.
            AggiornoPackage package = CreatePackage(new AnsweringUIService(dialog => DialogResult.OK), shell, control => windowShown = true, page);

            using (AnswerSearchPatternForm("<font>$x...</font>", "$x..."))
            {
                package.SearchAndReplace();
            }

            Assert.IsFalse(windowShown);
            // The expected text is taken from an aggiorning created over no items, so the test
            // does not hard-code the message.
            CollectionAssert.Contains(shell.Messages, package.IDE.AggiorningCreationService.CreateAggiorning(new ITransformationItem[0]).GetNoOccurrencesFoundMessage());
        }

        [TestMethod]
        public void PatternFormContextMenuTurnsTheSelectedElementIntoAVariable()
        {
            // A package with no selected files and no editor is enough to create the pattern form.
            using (SearchPatternForm form = (SearchPatternForm)new AggiornoPackage(IDEServiceProvider.Create(folder, new string[0], null)).IDE.CreateSearchPatternForm())
            {
                form.InitializeSearch("<p><b>bold</b> text</p>", string.Empty);
                // Start 3 and length 11 select exactly "<b>bold</b>": 3 + 4 + 4 characters.
                form.SearchEditor.Editor.Select(3, 11);

                form.SearchEditor.CreateContextMenu();
                form.SearchEditor.ContextMenu.MenuItems[0].PerformClick();

                Assert.AreEqual("<p>$var0 text</p>", form.SearchPatternText);
            }
        }

        /// <summary>
        /// The chosen matches, replaced by the search and replace workflow in a run of the
        /// aggiorning its generator makes of them; a task whose text moved is matched again.
        /// </summary>
        [TestMethod]
        public void SearchAndReplaceWorkflowReplacesTheChosenMatches()
        {
            string page = CreatePage("fonts.htm", "<p>\n<font color=\"red\">a</font>\n<font color=\"blue\">b <i>c</i></font>\n</p>\n");
            const string Pattern = "<font color=\"$c\">$x...</font>";
            AggiornoPackage package = new AggiornoPackage(IDEServiceProvider.Create(folder, new[] { page }, new TextEditor(page, 0, 0, 0, 0)));
            IAggiorning search = package.IDE.AggiorningCreationService.CreateSearchAndReplaceAggiorning(new IAggiornoTask[0],
                new ITransformationItem[] { new Core.Common.Transformation.TransformationItem(new FileInfo(page)) });
            search.Transformation = new SearchAndReplaceTransformation(Pattern, "<span class=\"$c\">$x...</span>");
            MarkerCreationService markers = new MarkerCreationService();
            // The single entry holds this page's smells; their one-based start row and column, and
            // the final row, are shifted to zero-based, while the final column is passed
            // unchanged.
            List<IAggiornoTask> tasks = AggiornoSearchAndReplaceApplier.GetDetectedSmells(search, Pattern).Values.Single()
                .Cast<SearchAndReplaceSmellPositionInfo>()
                .Select(smell => (IAggiornoTask)new SearchAndReplaceTask(search.Transformation, page, smell.InitialRow - 1, smell.InitialColumn - 1,
                    smell.FinalRow - 1, smell.FinalColumn, markers, smell.CompleteMatchInformation)).ToList();
            // Shifting the first task's start by one means its stored range no longer fits the
            // match, yet both fonts are still expected to be replaced.
            tasks[0].StartColumn++;

            IAggiorning run = search.CreateHedornoAggiorningGenerator().CreateAggiorning(tasks, package.IDE.AggiorningCreationService);
            MemoryStorage storage = new MemoryStorage();
            // The run information and the ranges file go into the same storage that the execution
            // state is built from, so both must be written before the launch.
            run.SaveInformationToRepository(package.IDE, storage);
            run.CreateRangesFile("Ranges/SelectedRanges.xml", folder, storage);
            new AggiornoLauncher().StartProcess(run.Transformation, run.GenerateExecutionState(storage, new MessagingManager()));

            Assert.IsInstanceOfType(run, typeof(SearchAndReplaceAggiorning));
            // The result is read from storage at the first item's output file; the file on disk is
            // not checked.
            Assert.AreEqual("<p>\n<span class=\"red\">a</span>\n<span class=\"blue\">b <i>c</i></span>\n</p>\n",
                ((IContentItem<string>)storage.RetrieveRequired(run.Items[0].OutputFile)).Content);
        }

        #endregion

        #region Pattern compiler, matchers and replacement

        private static AspNet.AspNetElement Parse(string text)
        {
            // Each parse gets its own messaging manager, so messages do not carry over between
            // calls.
            return AggiornoSearchAndReplaceApplier.GetDocumentFromString(text, new MessagingManager());
        }

        /// <summary>
        /// The replacement of every match of the pattern in the text, in document order.
        /// </summary>
        private static string[] Replace(string pattern, string text, string replacement)
        {
            ISequenceMatcher<BaseHtmlElement> matcher = AggiornoSearchAndReplaceApplier.GeneratePatternCompiler(pattern);
            // Each match's bindings are applied to the replacement against the original text, so
            // bound nodes are copied as they were written.
            return SearchTraverserFactory.Create(TraverseStrategy.DepthFirst, matcher, Parse(text)).Match()
                .Select(match => new ReplacementApplier(text, replacement).ApplyChanges(match.Bindings)).ToArray();
        }

        [TestMethod]
        public void WildcardsMatchAnyNodeWithoutBindingIt()
        {
            // $_ matches one node and binds nothing, so "[$_]" stays literal; the empty third li
            // has no node to match, which gives two results.
            CollectionAssert.AreEqual(new[] { "[$_]", "[$_]" }, Replace("<li>$_</li>", "<ul><li>one</li><li><b>two</b></li><li></li></ul>", "[$_]"));
            // $... covers a run that mixes text and elements.
            CollectionAssert.AreEqual(new[] { "x" }, Replace("<p>$...</p>", "<div><p>a <i>b</i> c</p></div>", "x"));
        }

        [TestMethod]
        public void NamedRunsBindTheNodesTheyCoverAsTheyWere()
        {
            CollectionAssert.AreEqual(new[] { "<em>a <i>b</i> c</em>" }, Replace("<p>$x...</p>", "<div><p>a <i>b</i> c</p></div>", "<em>$x...</em>"));
            // $x... takes "<u>1</u> <u>2</u>" and $y takes the final element; the space between
            // them in the pattern matches the space before <i>.
            CollectionAssert.AreEqual(new[] { "<u>1</u> <u>2</u>|<i>c</i>" }, Replace("<div>$x... $y</div>", "<div><u>1</u> <u>2</u> <i>c</i></div>", "$x...|$y"));
        }

        [TestMethod]
        public void ARunAtTheStartOfAPatternIsPartOfTheMatch()
        {
            AspNet.AspNetElement document = Parse("<u>1</u><u>2</u><i>c</i>");
            ISequenceMatcher<BaseHtmlElement> matcher = AggiornoSearchAndReplaceApplier.GeneratePatternCompiler("$x...<i>c</i>");

            // Matching starts at index 0 of the document content; the matched nodes are the two u
            // elements and the i.
            ISequenceMatchResult<BaseHtmlElement> result = matcher.Match(document.Content, 0);

            Assert.IsTrue(result.Matched);
            Assert.AreEqual(3, result.MatchedNodes.Count);
        }

        [TestMethod]
        public void AttributeBindersBindTheValueAndTheOtherAttributes()
        {
            CollectionAssert.AreEqual(new[] { "link (x.htm)" }, Replace("<a href=\"$h\">$t</a>", "<p><a href=\"x.htm\">link</a></p>", "$t ($h)"));
            // $rest keeps the other attributes with their original quoting, such as the single
            // quotes around s.png.
            CollectionAssert.AreEqual(new[] { "<img id=\"i\" src='s.png'/>" }, Replace("<img alt=\"\" $rest/>", "<img alt=\"\" id=\"i\" src='s.png'/>", "<img $rest/>"));
            // A literal attribute value must be equal for a match, so x.htm against y.htm yields
            // no results.
            CollectionAssert.AreEqual(new string[0], Replace("<a href=\"y.htm\">$t</a>", "<a href=\"x.htm\">link</a>", "$t"));
        }

        [TestMethod]
        public void AVariableBoundTwiceMakesThePatternInvalid()
        {
            // Compiling throws when a variable is bound twice, whether as an attribute value and
            // content or as a run and a single node.
            Assert.ThrowsExactly<InvalidPatternException>(() => AggiornoSearchAndReplaceApplier.GeneratePatternCompiler("<a href=\"$x\">$x</a>"));
            Assert.ThrowsExactly<InvalidPatternException>(() => AggiornoSearchAndReplaceApplier.GeneratePatternCompiler("<p>$x...</p><p>$x</p>"));
        }

        [TestMethod]
        public void ReplacementKeepsUnboundVariablesAndEscapedDollars()
        {
            // $y is not bound by the pattern and so stays as written, and "$$1" also comes through
            // unchanged.
            CollectionAssert.AreEqual(new[] { "<b>$y costs $$1</b>" }, Replace("<i>$x</i>", "<i>t</i>", "<b>$y costs $$1</b>"));
        }

        #endregion
    }
}
