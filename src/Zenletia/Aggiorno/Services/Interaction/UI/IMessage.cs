/*
 * A categorized message with a name, a description and a URL; IMessageDialog shows lists of these.
 */
using Zenletia.Aggiorno.SharedCommon.Logging;
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IMessage{
        Category Category { get; }
        /// <summary>
        /// anteriormente ManualPage
        /// </summary>
        string Name { get; }
        string Description { get; }
        string Url { get; }
    }
}
