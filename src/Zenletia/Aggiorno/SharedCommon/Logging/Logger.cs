using System.IO;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// Text file implementation of a <see cref="Zenletia.Aggiorno.SharedCommon.Logging.BaseLogger"/> class
    /// </summary>
    public class Logger : Zenletia.Aggiorno.SharedCommon.Logging.BaseLogger
    {
        /// <summary>
        /// Creates a new <see cref="Zenletia.Aggiorno.SharedCommon.Logging.Logger"/> class that discards messages
        /// </summary>
        public Logger()
        {
            this.path = null;
        }
        /// <summary>
        /// Creates a new <see cref="Zenletia.Aggiorno.SharedCommon.Logging.Logger"/> class to
        /// the specified file
        /// </summary>
        /// <param name="path">Log file name</param>
        public Logger(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Private log file path
        /// </summary>
        private string path;

        #region implemented abstract members of BaseLogger
        protected override void ConcreteLog(Zenletia.Aggiorno.SharedCommon.Logging.ILogEntry message)
        {
            // A null path means entries are dropped. Otherwise the file is opened in append mode
            // for each entry, created if absent, and closed right after, so no handle stays open
            // between calls.
            if (path != null)
                using (StreamWriter sw = new StreamWriter(this.path, true))
                {
                    // The entry is written as its ToString() text.
                    sw.WriteLine(message);
                    sw.Flush();
                }
        }
        #endregion
    }
}
