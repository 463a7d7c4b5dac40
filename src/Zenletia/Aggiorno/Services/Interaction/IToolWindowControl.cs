/*
 * Control placed into an IToolWindow through HostInToolWindow, with a Reset call.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IToolWindowControl
    {
        void HostInToolWindow(IToolWindow toolWindow);

        void Reset();
    }
}
