// Stands in for the IDE's text markers (IVsTextLineMarker of the add-in's marker type): kept in
// memory at the position they were created at.
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class MarkerCreationService : IMarkerCreationService
    {
        private readonly List<Marker> markers = new List<Marker>();

        public IAggiornoMarker CreateMarker(Guid guid, string fileName, int startLine, int startColumn, int endLine, int endColumn, IAggiornoTask task)
        {
            Marker marker = new Marker(startLine, startColumn, endLine, endColumn);
            markers.Add(marker);
            return marker;
        }
    }

    public class Marker : IAggiornoMarker
    {
        public Marker(int startLine, int startColumn, int endLine, int endColumn)
        {
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
        }

        public int StartLine { get; private set; }
        public int StartColumn { get; private set; }
        public int EndLine { get; private set; }
        public int EndColumn { get; private set; }

        /// <summary>
        /// Nothing is drawn for a marker here, so there is nothing to repaint.
        /// </summary>
        public void Invalidate()
        {
        }
    }
}
