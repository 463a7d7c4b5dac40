/*
 * Turns a log entry into one line of text: the file name, then the position in parentheses when
 * the line number is positive, then a colon and the message. Entries without a file name yield
 * only the message.
 */
using System.Linq;
using System.Text;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.Graphics.Classes
{
    public class AggiornoMessageLogEntryFormatter : ILogEntryFormatter
    {
        public string Format(ILogEntry entry)
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(entry.FileName))
            {
                sb.Append(entry.FileName);
                if (entry.Line > 0)
                    sb.AppendFormat("({0},{1})", entry.Line, entry.Column);
                sb.Append(":");
            }
            sb.Append(entry.Message);
            return sb.ToString();
        }
    }
}
