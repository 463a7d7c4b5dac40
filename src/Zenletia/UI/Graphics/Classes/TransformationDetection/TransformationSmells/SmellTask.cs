using System;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// A detected smell shown as a task, kept in step with an editor marker over the same text
    /// span; applying it runs its transformation on that span.
    /// </summary>
    public class SmellTask : IAggiornoTask
    {
        /// <summary>
        /// The marker kind of the smell tasks.
        /// </summary>
        private static readonly Guid MarkerKind = new Guid("A4C3CCC7-8463-4487-94BE-DD0D1D879079");

        private readonly IMarkerCreationService markerCreationService;

        public SmellTask(ITransformation transformation, string fileName, ISmellPositionInfo position, IMarkerCreationService markerCreationService)
        {
            Transformation = transformation;
            FileName = fileName;
            StartLine = position.InitialRow;
            StartColumn = position.InitialColumn;
            EndLine = position.FinalRow;
            EndColumn = position.FinalColumn;
            this.markerCreationService = markerCreationService;
            CreateMarker();
        }

        #region IAggiornoTask Members

        public IAggiornoTaskControl ParentControl { get; set; }
        public IAggiornoMarker Marker { get; set; }
        public bool Checked { get; set; }
        public ITransformation Transformation { get; set; }
        public string FileName { get; set; }
        public int StartLine { get; set; }
        public int StartColumn { get; set; }
        public int EndLine { get; set; }
        public int EndColumn { get; set; }
        public object ArgumentValue { get; set; }

        public bool TransformationUsesArgument
        {
            get { return Transformation.HasSingleRequiredArgument; }
        }

        public void CreateMarker()
        {
            Marker = markerCreationService.CreateMarker(MarkerKind, FileName, StartLine, StartColumn, EndLine, EndColumn, this);
        }

        public void SynchronizeWithMarker()
        {
            StartLine = Marker.StartLine;
            StartColumn = Marker.StartColumn;
            EndLine = Marker.EndLine;
            EndColumn = Marker.EndColumn;
        }

        #endregion
    }
}
