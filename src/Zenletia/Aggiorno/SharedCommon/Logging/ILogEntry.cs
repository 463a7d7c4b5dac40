/*
 * A single log record: message, timestamp, severity and the file position it refers to.
 */
using System;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    public interface ILogEntry
    {
        string Message { get; }
        DateTime Date { get; }
        Category Category { get; }
        int Line { get; }
        int Column { get; }
        string FileName { get; }
    }
}
