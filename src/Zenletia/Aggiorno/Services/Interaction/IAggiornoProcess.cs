/*
 * Entry points for transformation runs over several files or by search and replace, plus
 * ApplySmells, which applies the chosen smell tasks to a storage.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Services.Interaction
{
    /// <summary>
    /// Matches IAggiornoProcess.ApplySmells, so that method can be passed to task controls and task
    /// windows as their execution callback.
    /// </summary>
    public delegate ITransformationResults ApplySmellDelegate(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage);

    public interface IAggiornoProcess
    {
        ITransformationResults ApplySmells(IEnumerable<IAggiornoTask> tasks, IMemoryStorage storage);
        IList<ITransformation> Transformations { get; }
        void StartMultipleFileAggiorning();
        void StartSearchAndReplaceAggiorning();
    }
}
