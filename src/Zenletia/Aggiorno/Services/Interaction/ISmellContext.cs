/*
 * Read-only subset of the IAggiornoIDE services (editor, status, help and context) that a task
 * control holds.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ISmellContext
    {
        ITextEditor TextEditorService { get; }
        IStatusService StatusService { get; }
        IDEContext Context { get; }
        IHelpProvider HelpProvider { get; }
    }
}
