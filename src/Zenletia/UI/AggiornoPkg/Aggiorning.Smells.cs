using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The smells of the aggiorning: the detection over its items and the tasks made of what it
    /// finds.
    /// </summary>
    public partial class Aggiorning
    {
        /// <summary>
        /// A smell found by a detection names its own transformation; any other position is fixed
        /// by the transformation of this aggiorning.
        /// </summary>
        public IAggiornoTask CreateTask(string fileName, ISmellPositionInfo position, IMarkerCreationService markerCreationService)
        {
            TransformationSmellPositionInfo smell = position as TransformationSmellPositionInfo;
            return new SmellTask(smell == null ? Transformation : smell.Transformation, fileName, position, markerCreationService);
        }

        public ISmell CreateSmell(IAggiornoIDE ide)
        {
            return new SmellAggiorning(ide, registry, items);
        }
    }
}
