using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.AggiornoPkg;

namespace Zenletia.Aggiorno.Core.Hedorno
{
    /// <summary>
    /// An aggiorning over the matches of a search: its tasks go to the run of its workflow, and
    /// the aggiornings of chosen tasks are made by the search and replace generator.
    /// </summary>
    public class SearchAndReplaceAggiorning : Aggiorning, IAggiorning
    {
        private readonly List<IAggiornoTask> tasks;

        public SearchAndReplaceAggiorning(IAggiornoIDE ide, ITransformationRegistry registry, IEnumerable<ITransformationItem> items, IEnumerable<IAggiornoTask> tasks)
            : base(ide, registry, items)
        {
            this.tasks = new List<IAggiornoTask>(tasks);
        }

        public new ExecutionState GenerateExecutionState(IMemoryStorage storage, MessagingManager messagingManager)
        {
            ExecutionState state = base.GenerateExecutionState(storage, messagingManager);
            state.AddExtraArgument("tasks", tasks);
            return state;
        }

        public new IHedornoAggiorningGenerator CreateHedornoAggiorningGenerator()
        {
            return new SearchAndReplaceHedornoAggiorningGenerator();
        }
    }
}
