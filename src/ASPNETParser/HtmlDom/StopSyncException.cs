/*
 * An exception type derived from ApplicationException that carries no message or data of its own.
 */
using System;

namespace ASPNETParser.HtmlDom
{
    public class StopSyncException : ApplicationException
    {
        public StopSyncException()
        {

        }
    }
}
