using System;
using Zenletia.Aggiorno.SharedCommon.UserMessages;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// Writes the messages meant for the user: the key is looked up in the message table, the
    /// entry is given the current file and the position, and goes to the logger and its observers
    /// (the session log).
    /// </summary>
    public class MessagingManager
    {
        private ILogger logger;
        private IUserMessages userMessages;

        public MessagingManager()
            : this(new Logger())
        {
        }

        public MessagingManager(ILogger logger)
        {
            this.logger = logger;
            this.userMessages = new UserMessages.UserMessages();
        }

        /// <summary>
        /// The file the messages written from now on refer to.
        /// </summary>
        public string CurrentFilePath { get; set; }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        /// <summary>
        /// Sends the messages to the log file at logPath.
        /// </summary>
        public void Initialize(string logPath)
        {
            logger = new Logger(logPath);
        }

        public void WriteUserMessage(string key)
        {
            WriteUserMessage(0, 0, key);
        }

        public void WriteUserMessage(int line, int column, string key)
        {
            Write(CurrentFilePath, line, column, userMessages.GetString(key));
        }

        public void WriteFormattedUserMessage(string key, params string[] args)
        {
            WriteFormattedUserMessage(0, 0, key, args);
        }

        public void WriteFormattedUserMessage(int line, int column, string key, params string[] args)
        {
            WriteFormattedUserMessageWithFilename(CurrentFilePath, line, column, key, args);
        }

        public void WriteFormattedUserMessageWithFilename(string file, int line, int column, string key, params string[] args)
        {
            Write(file, line, column, userMessages.GetFormattedString(key, args));
        }

        private void Write(string file, int line, int column, string message)
        {
            logger.Log(logger.CreateLogEntry(message, DateTime.Now, Category.WARNING, file, line, column));
        }
    }

    /// <summary>
    /// The messaging manager shared by the code that has no execution state at hand.
    /// </summary>
    public static class StaticMessagingManager
    {
        private static readonly MessagingManager instance = new MessagingManager();

        public static MessagingManager Instance
        {
            get { return instance; }
        }
    }
}
