using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction
{
    /// <summary>
    /// Contratro para la generación de Aggiornings desde el Hedorno
    /// </summary>
    public interface IHedornoAggiorningGenerator
    {
        /// <summary>
        /// Turns the selected tasks into one aggiorning, which is created through the given
        /// creation service.
        /// </summary>
        IAggiorning CreateAggiorning(
            IEnumerable<IAggiornoTask> tasks,
            IAggiorningCreationService aggiorningCreationService
            );
    }
}
