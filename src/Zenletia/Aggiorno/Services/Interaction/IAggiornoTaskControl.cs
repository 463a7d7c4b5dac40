/*
 * A task list that can be added to, deleted from and cleared, holding the callback, storage and
 * smell context that applying the tasks uses.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoTaskControl
    {
        void AddTasks(IEnumerable<IAggiornoTask> tasks);
        void DeleteTask(IAggiornoTask task);
        void Clear();

        ApplySmellDelegate ExecutionCallback { get; set; }
        IMemoryStorage Storage { get; set; }

        ISmellContext SmellContext { get; set; }
    }
}
