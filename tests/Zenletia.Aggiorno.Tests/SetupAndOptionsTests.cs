/*
 * Tests the package's error report, the installer, licence activation, the XML comparer and the
 * transformation runner driven by a config. Before each test a fresh temporary folder gets
 * Default.aspx, and the application-data folder setting is pointed inside it; after the test the
 * setting is restored and the folder deleted. The package tests build AggiornoPackage over an IDE
 * service provider whose user-interaction service answers each dialog through a callback. They run
 * TransformCurrentDocument and inspect the MessageDialog the callback saw and the page left on
 * disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AggiornoSetup;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using VisualStudio.StandIn;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.UI.AggiornoPkg;
using Zenletia.UI.Graphics.Forms;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The error report of a failed run, the setup and the licence activation, run as the package
    /// and the installer join them.
    /// </summary>
    [TestClass]
    public class SetupAndOptionsTests
    {
        private const string Page = "<html>\n<head>\n<title>Sample page</title>\n</head>\n<body>\n<p>Hello</p>\n</body>\n</html>\n";

        private string folder;
        private string page;
        private string applicationDataFolder;

        /// <summary>
        /// Hands the chosen licence type and key to Activate without showing a form.
        /// </summary>
        private class LicenceChoice : IActivationForm
        {
            public LicenseType LicenseType { get; set; }
            public string ActivationKey { get; set; }
        }

        [TestInitialize]
        public void CreatePage()
        {
            // The GUID in "N" form gives each test its own folder, so tests do not share files.
            folder = Path.Combine(Path.GetTempPath(), "SetupAndOptionsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            page = Path.Combine(folder, "Default.aspx");
            File.WriteAllText(page, Page);
            // The setting is static; saving it lets cleanup restore it for later tests.
            applicationDataFolder = IOUtils.AggiornoApplicationDataFolder;
            IOUtils.AggiornoApplicationDataFolder = Path.Combine(folder, "Aggiorno");
        }

        [TestCleanup]
        public void DeletePage()
        {
            IOUtils.AggiornoApplicationDataFolder = applicationDataFolder;
            // Recursive, so whatever the run wrote inside the folder goes too.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A start of the package over the stand-in's services, with the page as current document.
        /// </summary>
        private AggiornoPackage CreatePackage(Func<Form, DialogResult> answer)
        {
            // The page is the only open document and the one the editor shows, so
            // TransformCurrentDocument works on it.
            IDEServiceProvider services = IDEServiceProvider.Create(folder, new[] { page }, new TextEditor(page, 0, 0, 0, 0));
            // Every dialog the package shows is passed to answer, which returns the user's result.
            services.AddService(typeof(IUserInteractionService), new AnsweringUIService(answer));
            return new AggiornoPackage(services);
        }

        [TestMethod]
        public void FailingRunShowsTheErrorReportAndLeavesThePage()
        {
            // Shuffled tags: the parser asks for the page to be mended first.
            const string rejectedPage = "<html>\n<body>\n<font color=red><b>Hello</font></b>\n</body>\n</html>\n";
            // Written over the sample page set up before the test.
            File.WriteAllText(page, rejectedPage);
            // Answers the transformation choice with FixHtmlSyntaxElements.
            Func<Form, DialogResult> choose = TestHelpers.Choose<object>("FixHtmlSyntaxElements");
            MessageDialog report = null;

            // Each dialog is checked: the last MessageDialog seen is kept, and every dialog is
            // still answered by choose.
            CreatePackage(dialog => { report = (dialog as MessageDialog) ?? report; return choose(dialog); }).TransformCurrentDocument();

            Assert.IsNotNull(report);
            // The report holds exactly one ListView, whose rows name facts about the machine.
            ListView facts = AllControls(report).OfType<ListView>().Single();
            CollectionAssert.IsSubsetOf(new[] { "Platform", "OS Version", "Processor count", "Locale", ".NET Framework", "Visual Studio Packages" },
                facts.Items.Cast<ListViewItem>().Select(item => item.Text).ToList());
            // The failed run leaves the page on disk as it was.
            Assert.AreEqual(rejectedPage, File.ReadAllText(page));
        }

        [TestMethod]
        public void FailureInsideARunIsReportedWithItsCauseAndPage()
        {
            // U+0001 is not allowed in XML 1.0, so the run fails while reading the page as XML.
            string invalidPage = Page.Replace("Hello", "Hello \u0001");
            File.WriteAllText(page, invalidPage);
            Func<Form, DialogResult> choose = TestHelpers.Choose<object>("FixHtmlSyntaxElements");
            MessageDialog report = null;

            CreatePackage(dialog => { report = (dialog as MessageDialog) ?? report; return choose(dialog); }).TransformCurrentDocument();

            // The report's single label carries the XML parser's message.
            StringAssert.Contains(AllControls(report).OfType<Label>().Single().Text, "hexadecimal value 0x01, is an invalid character");
            // The second column of one row is the full path of the page.
            CollectionAssert.Contains(AllControls(report).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList(), page);
            Assert.AreEqual(invalidPage, File.ReadAllText(page));
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth first: each child comes before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
        }

        [TestMethod]
        public void InstallAndUninstallWithNoIDERegisteredSkipTheIDE()
        {
            AggiornoInstaller installer = new AggiornoInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["InstallToVS2005"] = "yes";
            installer.Context.Parameters["InstallToVS2008"] = "yes";
            // All three targets are asked for; the expected output below holds only where the IDE
            // versions are not registered on the machine.
            installer.Context.Parameters["InstallToShell"] = "yes";
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured to read the installer's messages; the finally restores it
            // even when Install or Uninstall throws.
            Console.SetOut(output);
            try
            {
                installer.Install(new Hashtable());
                installer.Uninstall(null);
            }
            finally
            {
                Console.SetOut(console);
            }

            StringAssert.Contains(output.ToString(), "Visual Studio 8.0 is not registered: its setup is skipped.");
            StringAssert.Contains(output.ToString(), "Visual Studio 9.0 is not registered: its setup is skipped.");
            StringAssert.Contains(output.ToString(), "nothing to unregister");
        }

        [TestMethod]
        public void ActivationIsRefused()
        {
            // Activation with this key and the full licence type throws this exception.
            Assert.ThrowsExactly<InvalidOperationException>(() =>
                SLPLicenseManager.Activate(new LicenceChoice { LicenseType = LicenseType.Full, ActivationKey = "ABCDE-12345" }));
        }

        [TestMethod]
        public void XmlComparerTellsTheSameXmlFromOther()
        {
            Func<string, Stream> stream = text => new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));

            // Layout whitespace and quote style do not count as differences, while a different
            // attribute value does.
            Assert.IsTrue(XmlComparer.CompareStreams(stream("<a x=\"1\">\n  <b/>\n</a>"), stream("<a x='1'><b/></a>")));
            Assert.IsFalse(XmlComparer.CompareStreams(stream("<a x=\"1\"><b/></a>"), stream("<a x=\"2\"><b/></a>")));
        }
    }

    /// <summary>
    /// The test helper of TestCommon running the transformation its config lists on an embedded page.
    /// </summary>
    [TestClass]
    public class KatalyzerExecutionTests : TestAndCompareKatalyzerExecution
    {
        [TestMethod]
        public void RunsTheTransformationItsConfigLists()
        {
            // The page and config are resources embedded in this test assembly; the callback gets
            // the content that the transformation wrote.
            CallWithTransformationResult("SetupAndOptions.Source.page.html", "SetupAndOptions.Config.IE8CompatibilityTag.xml", GetType().Assembly,
                content => StringAssert.Contains(content, "X-UA-Compatible"));
        }
    }
}
