using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes.TransformationDetection;
using Zenletia.UI.Graphics.Controls;
using Zenletia.UI.Graphics.Forms;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// What the test classes share: the registered transformations and a run of one over the
    /// memory storage, and the answers to the package's dialogs.
    /// </summary>
    internal static class TestHelpers
    {
        /// <summary>
        /// The registry over the transformation list embedded in the assembly, the one the package
        /// gathers through ConfigurationUtils.
        /// </summary>
        public static TransformationRegistry LoadRegistry()
        {
            TransformationRegistry registry = new TransformationRegistry();
            using (Stream stream = typeof(TransformationRegistry).Assembly.GetManifestResourceStream("Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationList.xml"))
            {
                registry.Load(new StreamReader(stream));
            }
            return registry;
        }

        /// <summary>
        /// Runs the transformation over the storage with its default arguments, changed by the
        /// name, value pairs of <paramref name="arguments"/>.
        /// </summary>
        public static void Run(ITransformation transformation, IMemoryStorage storage, IContext context, MessagingManager messagingManager, params string[] arguments)
        {
            foreach (KeyValuePair<string, string> argument in transformation.CreateArguments().CreateDefaultParameters())
            {
                context.GenAttributes[argument.Key] = argument.Value;
            }
            for (int i = 0; i < arguments.Length; i += 2)
            {
                context.GenAttributes[arguments[i]] = arguments[i + 1];
            }
            new AggiornoLauncher().StartProcess(transformation, new ExecutionState(storage, context, messagingManager, new AggiornoServiceProvider(context)));
        }

        /// <summary>
        /// Writes the selection (one-based, end exclusive) of the page to /Ranges as the editor
        /// command does.
        /// </summary>
        public static void WriteSelection(IMemoryStorage storage, string page, int[] selection)
        {
            FileType file = new FileType();
            file.Name = page;
            file.OriginalName = page;
            file.Selections = new SelectionType[] { (SelectionType)NavigationTrackerFactory.CreateSelection(
                NavigationTrackerFactory.CreateRange(selection[0], selection[1], selection[2], selection[3]), new List<IParameter>()) };
            SelectedFileFragmentsType fragments = new SelectedFileFragmentsType();
            fragments.RootPath = "/";
            fragments.Files = new FileType[] { file };
            MemoryStorageUtils.CreateContentItemWithPath("/Ranges/SelectedRanges.xml", fragments.ToXmlDocument().OuterXml, storage);
        }

        public static T Find<T>(Control control) where T : Control
        {
            return control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// Picks the transformation in the OptionDialog, hands its arguments to
        /// <paramref name="setArguments"/> and answers the dialogs with the result.
        /// </summary>
        public static Func<Form, DialogResult> Choose<T>(string id, Action<T> setArguments = null, DialogResult result = DialogResult.OK)
        {
            return dialog =>
            {
                OptionDialog options = dialog as OptionDialog;
                if (options != null)
                {
                    options.SelectedItem = options.GetCurrentTransformationList().First(t => t.Id == id);
                    if (setArguments != null)
                    {
                        setArguments((T)options.TransformationArgs);
                    }
                }
                return result;
            };
        }
    }

    /// <summary>
    /// Answers each dialog with the given function instead of showing it, and records the
    /// transformations the last OptionDialog offered, how many OptionDialogs were shown and
    /// whether the preview was.
    /// </summary>
    internal class AnsweringUIService : IUserInteractionService
    {
        private readonly Func<Form, DialogResult> answer;
        public List<string> Offered = new List<string>();
        public int OptionDialogs;
        public bool PreviewShown;

        public AnsweringUIService(Func<Form, DialogResult> answer)
        {
            this.answer = answer;
        }

        public DialogResult ShowDialog(Form dialog)
        {
            if (dialog is OptionDialog)
            {
                OptionDialogs++;
                // The other transformations are listed too, disabled.
                Offered = TestHelpers.Find<AggiornoTreeView>(dialog).Nodes.Cast<AggiornoTreeNode>().Where(n => n.Enabled).Select(n => n.Transformation.Id).ToList();
            }
            PreviewShown |= dialog is AcceptanceDialog;
            return answer(dialog);
        }
    }
}
