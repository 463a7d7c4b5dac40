/*
 * Factory for IAggiorning runs: one works over transformation items, and one for search and
 * replace also takes existing tasks.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiorningCreationService
    {
        IAggiorning CreateAggiorning(IEnumerable<ITransformationItem> items);
        IAggiorning CreateSearchAndReplaceAggiorning(IEnumerable<IAggiornoTask> tasks, IEnumerable<ITransformationItem> items);
    }
}
