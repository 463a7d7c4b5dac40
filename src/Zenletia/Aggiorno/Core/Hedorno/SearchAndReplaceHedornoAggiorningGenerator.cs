using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using System.Collections;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Hedorno
{
    /// <summary>
    /// An hedorno factory, which creates a hedorno of kind <see cref="SearchAndReplaceAggiorning"/>
    /// Should be called whenever we need a search and replace aggiorning object to process given tasks
    /// </summary>
    public class SearchAndReplaceHedornoAggiorningGenerator : HedornoAggiorningGenerator
    {
        /// <summary>
        /// Sends the raw tasks to the service together with the per-file items, so it can build its
        /// search-and-replace batch from the task data and not only from the selections.
        /// </summary>
        protected override IAggiorning GetAggiorning(List<ITransformationItem> itemList, IEnumerable<IAggiornoTask> tasks,
            IAggiorningCreationService aggiorningCreationService)
        {
            // The base class still sets Transformation on whatever this returns.
            return aggiorningCreationService.CreateSearchAndReplaceAggiorning(tasks, itemList);
        }
    }
}
