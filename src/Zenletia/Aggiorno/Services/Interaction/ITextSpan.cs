/*
 * Read-only start and end lines and columns; ITextEditor.SelectionSpan returns one.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ITextSpan
    {
        int StartLine { get; }
        int StartColumn { get; }
        int EndLine { get; }
        int EndColumn { get; }
    }
}
