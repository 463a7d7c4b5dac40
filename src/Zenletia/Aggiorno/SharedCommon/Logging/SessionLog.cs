using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// Observes a logger and keeps the entries of one session (one run of a transformation).
    /// </summary>
    public class SessionLog : ISessionLog, DesignPatterns.IObserver<ILogEntry>
    {
        private readonly List<ILogEntry> entries = new List<ILogEntry>();

        public IEnumerable<ILogEntry> Entries
        {
            get { return entries.AsReadOnly(); }
        }

        public IEnumerable<ILogEntry> Filter(Predicate<ILogEntry> filter)
        {
            return entries.FindAll(filter);
        }

        public void Notify(ILogEntry info)
        {
            entries.Add(info);
        }

        public void Reset()
        {
            entries.Clear();
        }
    }
}
