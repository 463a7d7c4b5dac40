/*
 * Looks up user-facing strings by key, optionally filling in format arguments.
 */
namespace Zenletia.Aggiorno.SharedCommon.UserMessages
{
    public interface IUserMessages
    {
        string GetString(string key);

        string GetFormattedString(string key, params string[] formatArgs);
    }
}
