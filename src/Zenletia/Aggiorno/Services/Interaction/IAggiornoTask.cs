/*
 * One occurrence to act on: its file, its line and column span, its transformation, an optional
 * argument value, a Checked flag and an IAggiornoMarker.
 */
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoTask
    {
        /// <summary>
        /// Back reference to the control that lists this task, which
        /// IAggiornoTaskControl.DeleteTask can remove.
        /// </summary>
        IAggiornoTaskControl ParentControl { get; set; }
        IAggiornoMarker Marker { get; set; }
        bool Checked { get; set; }
        ITransformation Transformation { get; set; }
        string FileName { get; set; }

        int StartLine { get; set; }
        int StartColumn { get; set; }
        int EndLine { get; set; }
        int EndColumn { get; set; }

        bool TransformationUsesArgument { get; }
        object ArgumentValue { get; set; }

        void CreateMarker();
        void SynchronizeWithMarker();
    }
}
