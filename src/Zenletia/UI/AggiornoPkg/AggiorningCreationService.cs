using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// Creates the aggiornings of the package over the IDE and the registry. The search and
    /// replace aggiorning is created in the search and replace part of this class.
    /// </summary>
    public partial class AggiorningCreationService : IAggiorningCreationService
    {
        private readonly IAggiornoIDE ide;
        private readonly ITransformationRegistry registry;

        public AggiorningCreationService(IAggiornoIDE ide, ITransformationRegistry registry)
        {
            this.ide = ide;
            this.registry = registry;
        }

        /// <summary>
        /// Items that do not have the contents of their file yet get them from the solution.
        /// </summary>
        public IAggiorning CreateAggiorning(IEnumerable<ITransformationItem> items)
        {
            foreach (ITransformationItem item in items)
            {
                TransformationItem transformationItem = item as TransformationItem;
                if (transformationItem != null && transformationItem.SolutionFile == null)
                {
                    transformationItem.SolutionFile = ide.SolutionFileProvider.CreateSolutionFile(item.InputFile);
                }
            }
            return new Aggiorning(ide, registry, items);
        }
    }
}
