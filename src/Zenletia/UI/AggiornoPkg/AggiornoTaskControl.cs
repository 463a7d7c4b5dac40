/*
 * Tasks are held in the list view itself, each row's Tag carrying its IAggiornoTask, so Tasks,
 * DeleteTask, Apply and navigation all read the tasks back from the rows. The host must set
 * ExecutionCallback, Storage and SmellContext before the control is used: Apply groups the checked
 * tasks by transformation and hands each group, with Storage, to ExecutionCallback. The outcome of
 * each call decides whether that group's rows are removed, and a double click passes the selected
 * task's position to SmellContext's text editor service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The task list of the task window: one checkable row per task with its transformation, file
    /// and position. Apply runs the checked tasks, one run per transformation, and removes the
    /// tasks of every run that was not cancelled. A double click shows the task in the editor.
    /// </summary>
    public class AggiornoTaskControl : UserControl, IAggiornoTaskControl, IToolWindowControl
    {
        /// <summary>
        /// Every row's Tag is the IAggiornoTask it shows; Tasks, DeleteTask and TaskListDoubleClick
        /// cast the Tag back, so rows must only be added through AddTasks.
        /// </summary>
        private readonly ListView taskList = new ListView();
        private readonly Button applyButton = new Button();
        private IToolWindow toolWindow;

        public AggiornoTaskControl()
        {
            taskList.View = View.Details;
            taskList.CheckBoxes = true;
            taskList.FullRowSelect = true;
            taskList.Dock = DockStyle.Fill;
            taskList.Columns.Add("Transformation", 220);
            taskList.Columns.Add("File", 320);
            taskList.Columns.Add("Line", 60);
            taskList.Columns.Add("Column", 60);
            // Copies each box's state into the task, so ApplyCheckedTasks, which reads
            // task.Checked rather than the rows, sees what the user ticked.
            taskList.ItemChecked += delegate(object sender, ItemCheckedEventArgs e) { ((IAggiornoTask)e.Item.Tag).Checked = e.Item.Checked; };
            taskList.DoubleClick += TaskListDoubleClick;
            applyButton.Text = "Apply";
            applyButton.Dock = DockStyle.Bottom;
            applyButton.Click += delegate { ApplyCheckedTasks(); };
            Controls.Add(taskList);
            Controls.Add(applyButton);
        }

        /// <summary>
        /// Called with no null check once per group of checked tasks, so it must be set before
        /// Apply is clicked with any task checked.
        /// </summary>
        public ApplySmellDelegate ExecutionCallback { get; set; }
        public IMemoryStorage Storage { get; set; }
        public ISmellContext SmellContext { get; set; }

        /// <summary>
        /// Builds a new list in row order on every read; changing that list does not change the
        /// rows.
        /// </summary>
        public IList<IAggiornoTask> Tasks
        {
            get
            {
                List<IAggiornoTask> tasks = new List<IAggiornoTask>();
                foreach (ListViewItem item in taskList.Items)
                {
                    tasks.Add((IAggiornoTask)item.Tag);
                }
                return tasks;
            }
        }

        #region IAggiornoTaskControl Members

        /// <summary>
        /// Lines and columns are shown from 1.
        /// </summary>
        public void AddTasks(IEnumerable<IAggiornoTask> tasks)
        {
            foreach (IAggiornoTask task in tasks)
            {
                ListViewItem item = new ListViewItem(new string[] { task.Transformation.Name, task.FileName,
                    (task.StartLine + 1).ToString(), (task.StartColumn + 1).ToString() });
                item.Tag = task;
                item.Checked = task.Checked;
                // Links the task back to the control that lists it.
                task.ParentControl = this;
                taskList.Items.Add(item);
            }
        }

        /// <summary>
        /// Matches by reference against each Tag; returning right after Remove keeps the loop from
        /// going on over the changed collection, and a task not listed is ignored.
        /// </summary>
        public void DeleteTask(IAggiornoTask task)
        {
            foreach (ListViewItem item in taskList.Items)
            {
                if (item.Tag == task)
                {
                    taskList.Items.Remove(item);
                    return;
                }
            }
        }

        public void Clear()
        {
            taskList.Items.Clear();
        }

        #endregion

        #region IToolWindowControl Members

        public void HostInToolWindow(IToolWindow toolWindow)
        {
            this.toolWindow = toolWindow;
        }

        public void Reset()
        {
            Clear();
        }

        #endregion

        /// <summary>
        /// A run leaves its files in the storage, so every run after the first gets an empty one.
        /// </summary>
        public void ApplyCheckedTasks()
        {
            // Tasks whose Transformation keys are equal share one group, and each group becomes
            // one callback call.
            Dictionary<ITransformation, List<IAggiornoTask>> runs = new Dictionary<ITransformation, List<IAggiornoTask>>();
            foreach (IAggiornoTask task in Tasks)
            {
                if (task.Checked)
                {
                    if (!runs.ContainsKey(task.Transformation))
                    {
                        runs.Add(task.Transformation, new List<IAggiornoTask>());
                    }
                    task.SynchronizeWithMarker();
                    runs[task.Transformation].Add(task);
                }
            }
            foreach (List<IAggiornoTask> run in runs.Values)
            {
                // A null result, as TaskWindowProvider returns when its argument dialog is
                // cancelled, or a Canceled one keeps the group's rows for a later Apply.
                ITransformationResults results = ExecutionCallback(run, Storage);
                // Replaced after every call, cancelled or not, so Storage holds an empty storage
                // once Apply ends.
                Storage = new MemoryStorage();
                if (results != null && !results.Canceled)
                {
                    run.ForEach(DeleteTask);
                }
            }
        }

        private void TaskListDoubleClick(object sender, EventArgs e)
        {
            // Nothing happens with no row selected or without an editor service to navigate with.
            if (taskList.SelectedItems.Count > 0 && SmellContext != null && SmellContext.TextEditorService != null)
            {
                IAggiornoTask task = (IAggiornoTask)taskList.SelectedItems[0].Tag;
                SmellContext.TextEditorService.NavigateTo(task.FileName, task.StartLine, task.StartColumn, task.EndLine, task.EndColumn);
            }
        }
    }
}
