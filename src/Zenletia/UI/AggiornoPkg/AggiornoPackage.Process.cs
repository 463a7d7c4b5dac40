using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The package as the process of the smells and of the search and replace: its commands start
    /// them and its ApplySmells fixes the tasks chosen in the task window.
    /// </summary>
    public partial class AggiornoPackage : IAggiornoProcess
    {
        ITransformationResults IAggiornoProcess.ApplySmells(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage)
        {
            return ApplySmells(tasks, storage);
        }

        /// <summary>
        /// The transformations that have a smell detection.
        /// </summary>
        public IList<ITransformation> Transformations
        {
            get { return new List<ITransformation>(registry.GetTransformationsWithSmell()); }
        }

        public void StartMultipleFileAggiorning()
        {
            FindSmells();
        }

        public void StartSearchAndReplaceAggiorning()
        {
            SearchAndReplace();
        }
    }
}
