using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// A smell position together with the transformation that fixes the smell, so that the task
    /// made of it runs that transformation.
    /// </summary>
    public class TransformationSmellPositionInfo : SmellPositionInfo
    {
        private readonly ITransformation transformation;

        public ITransformation Transformation
        {
            get { return transformation; }
        }

        public TransformationSmellPositionInfo(ISmellPositionInfo position, ITransformation transformation)
            : base(position.InitialRow, position.InitialColumn, position.FinalRow, position.FinalColumn)
        {
            this.transformation = transformation;
        }
    }
}
