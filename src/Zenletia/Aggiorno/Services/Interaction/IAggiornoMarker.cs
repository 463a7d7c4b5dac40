/*
 * Line and column span of an editor marker that can be invalidated; IAggiornoTask holds one.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoMarker
    {
        int StartLine { get; }
        int StartColumn { get; }
        int EndLine { get; }
        int EndColumn { get; }
        void Invalidate();
    }
}
