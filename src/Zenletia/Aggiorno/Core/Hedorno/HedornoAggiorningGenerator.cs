using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Zenletia.Aggiorno.Core.Hedorno
{
    /// <summary>
    /// An hedorno factory, which creates a hedorno of kind Aggiorning
    /// Should be called whenever we need an aggiorning (or hedorno) processed and ready to use
    /// This class is to be subclassed to customize the creation of the aggiorning
    /// </summary>
    public class HedornoAggiorningGenerator : IHedornoAggiorningGenerator
    {
        /// <summary>
        /// Builds the name-to-value map for a single task by assigning task.ArgumentValue to the
        /// transformation's one required argument and then reading back the default parameter set.
        /// </summary>
        static Dictionary<string, string> PrepareArguments(IAggiornoTask task)
        {
            var args = task.Transformation.CreateArguments();
            args.SingleRequiredArgument.SetValue(args, task.ArgumentValue);
            return args.CreateDefaultParameters();
        }

        /// <summary>
        /// Creates an Aggiorning instance from a list of transformations, and the context needed for processing.
        /// </summary>
        /// <param name="tasks">The list of transformations to be applied</param>
        /// <param name="aggiorningCreationService">The factory that will define the concrete type of the aggiorning object</param>
        public IAggiorning CreateAggiorning(IEnumerable<IAggiornoTask> tasks, IAggiorningCreationService aggiorningCreationService)
        {
            // Taken from the first task only, so a batch is expected to share one transformation;
            // later tasks never change it.
            ITransformation transformation = null;

            // Keyed by file name, so every task in the same file adds a selection to one shared
            // item instead of creating a second item.
            var dict = new Dictionary<string, ITransformationItem>();

            foreach (var task in tasks)
            {
                if (transformation == null)
                {
                    transformation = task.Transformation;
                }
                ITransformationItem titem;
                if (dict.ContainsKey(task.FileName))
                {
                    titem = dict[task.FileName];
                }
                else
                {
                    titem = new TransformationItem(new FileInfo(task.FileName));
                    dict.Add(task.FileName, titem);
                }

                // Adds one to every marker coordinate, so the marker is read as zero-based and the
                // range as one-based; a marker at line 0, column 4 becomes line 1, column 5.
                var range = NavigationTrackerFactory.CreateRange(task.Marker.StartLine + 1, task.Marker.StartColumn + 1, task.Marker.EndLine + 1, task.Marker.EndColumn + 1);

                List<IParameter> parameters = new List<IParameter>();
                // With no argument the selection still gets an empty parameter list, never null.
                if (task.TransformationUsesArgument)
                {
                    var assignedArguments = PrepareArguments(task);

                    foreach (var key in assignedArguments.Keys)
                    {
                        var parameter = new ParameterType();
                        parameter.Name = key;
                        parameter.Value = assignedArguments[key];

                        parameters.Add(parameter);
                    }
                }
                var selection = NavigationTrackerFactory.CreateSelection(range, parameters);
                titem.Selections.Add(selection);


            }

            // Items come out in dictionary order, which is not guaranteed to match the order the
            // files first appeared in the tasks.
            var itemList = new List<ITransformationItem>();
            foreach (var item in dict)
            {
                itemList.Add(item.Value);
            }

            var aggiorning = GetAggiorning(itemList, tasks, aggiorningCreationService);
            // Stays null when tasks is empty; tasks is also enumerated again by GetAggiorning.
            aggiorning.Transformation = transformation;
            return aggiorning;
        }

        /// <summary>
        /// Gets the aggiorning object by using the aggiorning creation service. 
        /// This method is intended to be overriden in order to customize its behavior
        /// e.g. you need to use a different type of grouping technique.
        /// </summary>
        /// <param name="itemList">The collection of transformation items to be included</param>
        /// <param name="tasks">The list of transformations to be applied</param>
        /// <param name="aggiorningCreationService">The factory that will define the concrete type of the aggiorning object</param>
        /// <returns>The aggiorning instance ready for transforming/refactoring</returns>
        protected virtual IAggiorning GetAggiorning(List<ITransformationItem> itemList, IEnumerable<IAggiornoTask> tasks,
            IAggiorningCreationService aggiorningCreationService)
        {
            return aggiorningCreationService.CreateAggiorning(itemList);
        }
    }
}
