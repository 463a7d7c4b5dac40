/*
 * Builds log entries from message, time, severity and position, logs them, and lets observers
 * register for entries.
 */
using System;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    public interface ILogger : IObserverSubject<ILogEntry>
    {
        void Log(ILogEntry message);
        ILogEntry CreateLogEntry(string message, DateTime date, Category category, string fileName, int line, int column);
    }
}
