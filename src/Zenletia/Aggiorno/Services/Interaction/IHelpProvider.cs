/*
 * Shows help content located either by URL or by topic name.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IHelpProvider
    {
        void DisplayTopicFromURL(string url);
        void DisplayTopic(string topicName);
    }
}
