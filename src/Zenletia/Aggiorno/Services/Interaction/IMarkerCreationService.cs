/*
 * Creates an editor marker for a task over a line and column span, identified by a Guid.
 */
using System;
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IMarkerCreationService
    {
        IAggiornoMarker CreateMarker(Guid guid, String fileName, Int32 startLine, Int32 startColumn, Int32 endLine, Int32 endColumn, IAggiornoTask task);
    }
}
