/*
 * Holds one search match as a task: its file, its start and end positions, the transformation to
 * apply, an optional argument and the match's bindings. The constructor creates an editor marker
 * for that span right away. Because the marker's span can differ from the stored one,
 * HasSamePosition reports whether they still agree and SynchronizeWithMarker copies the marker's
 * span back into the task.
 */
using System;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using CompletMatchResultInformation = Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils.CompleteMatchResultInformation;

namespace Zenletia.UI.Graphics.SearchReplace
{
    public class SearchAndReplaceTask : ISearchAndReplaceTask
    {
        private object argumentValue;
        private int endCol;

        private int endLine;
        private string fileName;

        /// <summary>
        /// Checked is plain stored state; nothing in the task reacts to it.
        /// </summary>
        private bool isChecked;
        private readonly IMarkerCreationService markerCreationService;
        private IAggiornoTaskControl parentControl;

        private int startCol;

        private int startLine;
        private IAggiornoMarker taskMarker;

        private ITransformation transformation;

        public SearchAndReplaceTask(ITransformation transformation, string fileName,
                                    int startLine, int startCol, int endLine, int endCol, IMarkerCreationService markerCreationService
            , CompletMatchResultInformation matchResultInfo
            )
        {
            // Every field is assigned before CreateMarker runs, because the marker is created from
            // the file name and span stored here.
            this.transformation = transformation;
            this.fileName = fileName;
            this.startLine = startLine;
            this.startCol = startCol;
            this.endLine = endLine;
            this.endCol = endCol;
            this.markerCreationService = markerCreationService;
            MatchResultInformation = matchResultInfo;
            CreateMarker();
        }

        /// <summary>
        /// Carries the match's bindings together with the full text of the file it was found in.
        /// </summary>
        public CompletMatchResultInformation MatchResultInformation { get; set; }

        #region ISearchOpportunity Members

        public IAggiornoTaskControl ParentControl
        {
            get { return parentControl; }
            set { parentControl = value; }
        }

        public bool Checked
        {
            get { return isChecked; }

            set { isChecked = value; }
        }

        public ITransformation Transformation
        {
            get { return transformation; }

            set { transformation = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public int StartLine
        {
            get { return startLine; }
            set { startLine = value; }
        }

        public int StartColumn
        {
            get { return startCol; }
            set { startCol = value; }
        }

        public int EndLine
        {
            get { return endLine; }
            set { endLine = value; }
        }

        public int EndColumn
        {
            get { return endCol; }
            set { endCol = value; }
        }

        public bool TransformationUsesArgument
        {
            get
            {
                // True when the transformation requires exactly one argument, whose value the task
                // holds in ArgumentValue.
                return Transformation.HasSingleRequiredArgument;
            }
        }

        public object ArgumentValue
        {
            get { return argumentValue; }
            set { argumentValue = value; }
        }

        public bool HasSamePosition
        {
            get
            {
                // Compares the marker's current span with the task's stored span; all four values
                // must be equal.
                return Marker.StartLine == startLine
                       && Marker.StartColumn == startCol
                       && Marker.EndColumn == endCol
                       && Marker.EndLine == endLine;
            }
        }

        public IAggiornoMarker Marker
        {
            get { return taskMarker; }
            set { taskMarker = value; }
        }

        #endregion

        #region Marker Methods

        public void CreateMarker()
        {
            // The marker kind identifier is fixed, and the task passes itself to the service along
            // with its span.
            var kind = new Guid("289CED57-9007-43b5-AD77-6D3543A86FEC");
            taskMarker = markerCreationService.CreateMarker(kind, fileName, startLine, startCol, endLine, endCol, this);
        }

        public void SynchronizeWithMarker()
        {
            // Overwrites the stored span with the marker's, after which HasSamePosition holds
            // until either span changes.
            startLine = Marker.StartLine;
            startCol = Marker.StartColumn;
            endLine = Marker.EndLine;
            endCol = Marker.EndColumn;
        }
        #endregion
    }
}
