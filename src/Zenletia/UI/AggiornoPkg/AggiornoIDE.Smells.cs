using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.UI.Graphics.TextEditor;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The smells and search results of the IDE, listed as tasks in the task window, and the form
    /// that asks for a search pattern.
    /// </summary>
    public partial class AggiornoIDE : ISmellContext
    {
        private TaskWindowProvider taskWindow;

        /// <summary>
        /// The one task window of the IDE; its tasks are applied through the delegate it is shown
        /// with.
        /// </summary>
        public ITaskWindowProvider GetTaskWindow()
        {
            if (taskWindow == null)
            {
                taskWindow = new TaskWindowProvider(ToolWindowService, this);
            }
            return taskWindow;
        }

        /// <summary>
        /// Every smell found becomes a task of the aggiorning; the tasks of an earlier search are
        /// dropped first. Without any smell the user is told so.
        /// </summary>
        public void NotifySmellResults(ApplySmellDelegate applySmellDelegate, IAggiorning aggiorning, Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> detectedSmells, IMemoryStorage storage)
        {
            ITaskWindowProvider window = GetTaskWindow();
            window.Clear();
            bool found = false;
            foreach (KeyValuePair<FileInfo, IEnumerable<ISmellPositionInfo>> fileSmells in detectedSmells)
            {
                List<IAggiornoTask> tasks = new List<IAggiornoTask>();
                foreach (ISmellPositionInfo position in fileSmells.Value)
                {
                    tasks.Add(aggiorning.CreateTask(fileSmells.Key.FullName, position, MarkerCreationService));
                }
                found |= tasks.Count > 0;
                window.AddTasks(tasks);
            }
            if (!found)
            {
                Notify(aggiorning.GetNoOccurrencesFoundMessage());
                return;
            }
            window.Show(applySmellDelegate, storage);
        }

        public ISearchPatternForm CreateSearchPatternForm()
        {
            return new SearchPatternForm();
        }
    }
}
