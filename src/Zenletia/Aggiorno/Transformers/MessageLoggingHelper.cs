/*
 * Collects user messages keyed by line, column, message key and arguments, storing exact
 * duplicates only once. Nothing is written through the MessagingManager until
 * ReportPendingMessages is called. Messages are stored as dictionary keys, so Equals and
 * GetHashCode on Message decide what counts as a duplicate.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers
{
	public class MessageLoggingHelper
	{
		private MessagingManager messagingManager;

		public MessageLoggingHelper(MessagingManager messagingManager)
		{
			this.messagingManager= messagingManager;
		}

		private class Message
		{
			private int line;
			private int column;
			private string messageKey;
			private string[] arguments;
			private MessagingManager messagingManager;

			internal Message(int line, int column, string messageKey, MessagingManager messagingManager, params string[] arguments)
			{
				this.line = line;
				this.messagingManager = messagingManager;
				this.column = column;
				this.messageKey = messageKey;
				this.arguments = arguments;
			}

			/// <summary>
			/// Two messages are equal when their line, column and key match and every argument
			/// matches in order, with arguments compared by string value.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj is Message)
				{
					Message msg = (Message)obj;
					return line == msg.line && column == msg.column && messageKey == msg.messageKey
						&& arguments.Length == msg.arguments.Length && EqualsForEachArrayElement(arguments, msg.arguments);
				}
				return false;
			}

			private bool EqualsForEachArrayElement(string[] args1, string[] args2)
			{
				if (args1.Length == args2.Length)
				{
					bool elementsEqual = true;
					for (int i = 0; i < args1.Length; i++)
					{
						if (args1[i] != args2[i])
						{
							elementsEqual = false;
							break;
						}
					}
					return elementsEqual;
				}
				return false;
			}

			/// <summary>
			/// The hash leaves out the arguments. Messages that differ only in their arguments
			/// therefore share a hash but stay separate entries, and equal messages always hash
			/// alike.
			/// </summary>
			public override int GetHashCode()
			{
				return string.Format("{0},{1}:{2}", line, column, messageKey).GetHashCode();
			}

			internal void ReportMessage()
			{
				messagingManager.WriteFormattedUserMessage(line, column, messageKey, arguments);
			}
		}

		/// <summary>
		/// The bool values are never read; the dictionary works as a set of messages.
		/// </summary>
		private Dictionary<Message, bool> messages = new Dictionary<Message, bool>();

		public void AddMessage(int line, int column, string messageKey, params string[] arguments)
		{
			// Adding a message equal to one already stored overwrites that entry, so MessageCount
			// counts distinct messages.
			messages[new Message(line, column, messageKey, messagingManager, arguments)]= true;
		}

		public int MessageCount
		{
			get { return messages.Keys.Count; }
		}

		internal void ReportPendingMessages()
		{
			// Messages come out in the dictionary's enumeration order. They are not cleared
			// afterwards, so a second call reports them again.
			foreach (Message msg in messages.Keys)
			{
				msg.ReportMessage();
			}
		}

	}
}
