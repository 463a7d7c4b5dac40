/*
 * Gives every logger the same write path: Log lets the subclass write the entry through
 * ConcreteLog, then passes the same entry to each registered observer.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// Base of the loggers: keeps the observers and hands every entry to them after the concrete
    /// logger has written it.
    /// </summary>
    public abstract class BaseLogger : ILogger
    {
        private readonly List<DesignPatterns.IObserver<ILogEntry>> observers = new List<DesignPatterns.IObserver<ILogEntry>>();

        public void Log(ILogEntry message)
        {
            // Observers are notified only after ConcreteLog returns; if it throws, they never see
            // the entry.
            ConcreteLog(message);
            NotifyObservers(message);
        }

        public ILogEntry CreateLogEntry(string message, DateTime date, Category category, string fileName, int line, int column)
        {
            // This only builds the entry; nothing is logged until the entry is passed to Log.
            return new LogEntry(message, date, category, fileName, line, column);
        }

        protected abstract void ConcreteLog(ILogEntry message);

        #region IObserverSubject<ILogEntry> Members

        public void RegisterObserver(DesignPatterns.IObserver<ILogEntry> observer)
        {
            if (!observers.Contains(observer))
                observers.Add(observer);
        }

        public void UnRegisterObserver(DesignPatterns.IObserver<ILogEntry> observer)
        {
            observers.Remove(observer);
        }

        public void NotifyObservers(ILogEntry param)
        {
            // A snapshot array is walked, so an observer may register or unregister observers
            // while it is being notified.
            foreach (DesignPatterns.IObserver<ILogEntry> observer in observers.ToArray())
                observer.Notify(param);
        }

        #endregion
    }
}
