/*
 * Holds one log record whose values are set once, and formats it as a single line of text.
 */
using System;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// One log record; its text is "file(line,col): CATEGORY: message", the line a log file holds.
    /// </summary>
    public class LogEntry : ILogEntry
    {
        public LogEntry(string message, DateTime date, Category category, string fileName, int line, int column)
        {
            Message = message;
            Date = date;
            Category = category;
            FileName = fileName;
            Line = line;
            Column = column;
        }

        public string Message { get; private set; }
        public DateTime Date { get; private set; }
        public Category Category { get; private set; }
        public int Line { get; private set; }
        public int Column { get; private set; }
        public string FileName { get; private set; }

        public override string ToString()
        {
            string position = Line > 0 ? string.Format("({0},{1})", Line, Column) : string.Empty;
            // The date comes first in the sortable s format, followed by the file, the position,
            // the category name and the message.
            return string.Format("{0:s} {1}{2}: {3}: {4}", Date, FileName, position, Category, Message);
        }
    }
}
