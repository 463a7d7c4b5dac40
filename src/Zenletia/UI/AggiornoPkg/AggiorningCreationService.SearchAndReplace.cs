/*
 * Builds the search and replace aggiorning over the given tasks and items, first giving each
 * TransformationItem that lacks a solution file one made from its input file by the IDE's solution
 * file provider.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Core.Hedorno;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.AggiornoPkg
{
    public partial class AggiorningCreationService
    {
        /// <summary>
        /// The items are searched in the contents of their files in the solution.
        /// </summary>
        public IAggiorning CreateSearchAndReplaceAggiorning(IEnumerable<IAggiornoTask> tasks, IEnumerable<ITransformationItem> items)
        {
            foreach (ITransformationItem item in items)
            {
                TransformationItem transformationItem = item as TransformationItem;
                // Items of other types pass through untouched, and an item that already has a
                // solution file keeps it.
                if (transformationItem != null && transformationItem.SolutionFile == null)
                {
                    transformationItem.SolutionFile = ide.SolutionFileProvider.CreateSolutionFile(item.InputFile);
                }
            }
            return new SearchAndReplaceAggiorning(ide, registry, items, tasks);
        }
    }
}
