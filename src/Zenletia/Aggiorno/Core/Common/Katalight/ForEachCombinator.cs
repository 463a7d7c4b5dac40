/*
 * Applies one workflow action to each direct child of a storage folder. Each call passes the
 * child's full path as the action's element name, and every call shares the caller's execution
 * state.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using System;

namespace Zenletia.Aggiorno.Core.Common.Katalight
{
    /// <summary>
    /// Runs an action once for every item of a storage folder.
    /// Takes the path of the folder as input.
    /// </summary>
    public class ForEachCombinator : IWorkflowCombinator
    {
        private string inputPath;
        private WorkflowAction action;

        public ForEachCombinator(string inputPath, WorkflowAction action)
        {
            this.inputPath = inputPath;
            this.action = action;
        }

        public void Execute(ExecutionState state)
        {
            IStorageItem item = MemoryStorageUtils.RetrieveRequired(state.Storage, inputPath);

            // Rejects an item that is not a folder before the cast below, with a message naming
            // the path.
            if (!(item is IStorageFolder))
            {
                throw new InvalidOperationException(String.Format(
                    "Expecting {0} to be a folder", inputPath));
            }

            IStorageFolder folder = (IStorageFolder)item;

            // An empty folder runs the action zero times and returns without error.
            foreach (var subitem in folder.ListItems())
            {
                action.Execute(state, subitem.FullPath);
            }
        }
    }
}
