/*
 * Wraps the tool window found for the AggiornoTaskControl type and the control inside it, passing
 * the task list calls straight to the control. Show keeps the caller's delegate and gives the
 * control ApplyWithArgument instead, so every group of checked tasks first goes through the
 * argument step and then reaches that delegate. Show must therefore run before the control's Apply
 * is used, or executionDelegate is still unset.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.UI.Graphics.Forms;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The task window of the IDE: the tool window hosting the task control. Before the checked
    /// tasks of a transformation are applied, the argument of the transformation is asked once for
    /// all of them.
    /// </summary>
    public class TaskWindowProvider : ITaskWindowProvider
    {
        private const string Title = "Aggiorno Tasks";

        private readonly IToolWindow toolWindow;
        private readonly AggiornoTaskControl control;
        private readonly IAggiornoIDE ide;
        private ApplySmellDelegate executionDelegate;

        public TaskWindowProvider(IToolWindowService toolWindowService, IAggiornoIDE ide)
        {
            this.ide = ide;
            // The direct casts throw InvalidCastException if the service returns a window of
            // another kind or hosting another control.
            this.toolWindow = (IToolWindow)toolWindowService.FindToolWindow(typeof(AggiornoTaskControl));
            this.toolWindow.Title = Title;
            this.control = (AggiornoTaskControl)toolWindow.Control;
        }

        #region ITaskWindowProvider Members

        public void Hide()
        {
            toolWindow.Hide();
        }

        public void Show(ApplySmellDelegate executionDelegate, IMemoryStorage storage)
        {
            this.executionDelegate = executionDelegate;
            // The control calls ApplyWithArgument, not the caller's delegate, so the argument is
            // asked before each group runs.
            control.ExecutionCallback = ApplyWithArgument;
            control.Storage = storage;
            // Throws InvalidCastException unless the IDE object also implements ISmellContext.
            control.SmellContext = (ISmellContext)ide;
            toolWindow.Show();
        }

        public void AddTasks(IEnumerable<IAggiornoTask> tasks)
        {
            control.AddTasks(tasks);
        }

        public void Clear()
        {
            control.Clear();
        }

        public TaskControlShowMode ShowMode
        {
            get { return toolWindow.ShowMode; }
        }

        public bool WindowIsVisible
        {
            get { return toolWindow.Visible; }
        }

        #endregion

        /// <summary>
        /// The tasks given are of one transformation. Its argument is taken from the option dialog,
        /// showing that transformation alone; Cancel there applies nothing.
        /// </summary>
        private ITransformationResults ApplyWithArgument(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage)
        {
            List<IAggiornoTask> taskList = new List<IAggiornoTask>(tasks);
            // Only the first task is checked, since the task control groups by transformation and
            // so every task given shares it; an empty sequence would make this index throw.
            if (taskList[0].TransformationUsesArgument)
            {
                ITransformation transformation = taskList[0].Transformation;
                List<ITransformation> transformations = new List<ITransformation> { transformation };
                using (OptionDialog dialog = new OptionDialog(ide.Context, ide.HelpProvider))
                {
                    dialog.SetItems(transformations, transformations);
                    dialog.SelectedItem = transformation;
                    if (ide.UIService.ShowDialog(dialog) != DialogResult.OK)
                    {
                        // A null result tells the task control to keep these tasks listed.
                        return null;
                    }
                    ITransformationArgs args = dialog.TransformationArgs;
                    object value = args.SingleRequiredArgument.GetValue(args, null);
                    // One value, asked once, is given to every task of the group.
                    taskList.ForEach(task => task.ArgumentValue = value);
                }
            }
            return executionDelegate(taskList, storage);
        }
    }
}
