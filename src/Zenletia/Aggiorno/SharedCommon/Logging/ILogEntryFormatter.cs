/*
 * Turns one log entry into a single display string.
 */
namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    public interface ILogEntryFormatter
    {
        string Format(ILogEntry entry);
    }
}
