/*
 * Contract for a single aggiorning, a run that applies an ITransformation to the
 * ITransformationItem entries in Items. Its members cover choosing the transformation and its
 * arguments, showing an explanation dialog, turning smell positions into tasks, moving data
 * through IMemoryStorage, and finishing the run. Most members take the IAggiornoIDE facade, which
 * gives them the editor, solution and UI services.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction.UI;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface IAggiorning
    {
        UserControl ToolTipControl { get; set; }
        String Error { get; }
        AggiorningState State { get; set; }
        ITransformation Transformation { get; set; }
        ITransformationArgs TransformationArgs { get; set; }


        /**
         * Pasa una lista de transformaciones disponibles
         * """"Si no se puede hacer nada devuelve lista  vacía""""
         */
        IList<ITransformation> GetAvailableTransformations(ITransformationRegistry registryFactory, IAggiornoIDE ide, MessagingManager messagingManager);

        IList<ITransformationItem> Items { get; }

        IBaseDialog CreateExplanationDialog(IAggiornoIDE iAggiornoIDE, IMemoryStorage storage);

        void SetExplanationDialog(IBaseDialog newExplanationDialog);

        /// <summary>
        /// Returns Abort, Cancel, OK or Undefine rather than a bool, so callers can tell apart the
        /// different ways a selection can end.
        /// </summary>
        AggiorningState SelectTransformation(IAggiornoIDE ide, MessagingManager messagingManager);

        /// <summary>
        /// IMarkerCreationService.CreateMarker takes the IAggiornoTask it marks, so passing that
        /// service here lets the new task be tied to an editor marker.
        /// </summary>
        IAggiornoTask CreateTask(string fileName, ISmellPositionInfo position, IMarkerCreationService markerCreationService);

        ISmell CreateSmell(IAggiornoIDE ide);

        void SaveInformationToRepository(IAggiornoIDE iAggiornoIDE, IMemoryStorage inputStorage);

        ExecutionState GenerateExecutionState(IMemoryStorage storage, MessagingManager messagingManager);

        void FinalizeProcess(IAggiornoIDE iAggiornoIDE, IMemoryStorage storage);

        /// <summary>
        /// Takes the output storage, while SaveInformationToRepository takes the input storage.
        /// </summary>
        void LoadAddedFiles(IAggiornoIDE ide, IMemoryStorage outputStorage);

        void LoadExternalItems(IEnumerable<ITransformationItem> items, IAggiornoIDE ide);

        void FillSelectionRanges(IAggiornoIDE ide);

        void CreateRangesFile(string storagePath, string solutionPath, IMemoryStorage storage);

        IHedornoAggiorningGenerator CreateHedornoAggiorningGenerator();

        string GetNoOccurrencesFoundMessage();
    }
}
