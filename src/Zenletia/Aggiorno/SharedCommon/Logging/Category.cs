/*
 * Log severity levels, declared from DEBUG up to FATAL.
 */
namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    public enum Category
    {
        DEBUG,
        INFO,
        WARNING,
        ERROR,
        FATAL
    }
}
