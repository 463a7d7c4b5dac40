/*
 * Shows a plain text message through the host shell.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IShellService
    {
        void DisplayMessage(string message);
    }
}
