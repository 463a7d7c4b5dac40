namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// The editor window whose messages the container filters while it has the focus.
    /// </summary>
    public interface IMessageHandler
    {
        void Register();
        void Unregister();
    }
}
