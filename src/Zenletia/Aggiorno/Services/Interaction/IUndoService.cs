/*
 * Opens a named undo context and closes the current one.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IUndoService
    {
        void OpenContext(string name);
        void CloseContext();
    }
}
