/*
 * Keeps a process-wide list of exceptions in a static field: RegisterLastException appends,
 * ExceptionWasThrown reports whether any are held, GetException returns the earliest one, and
 * ResetManager empties the list.
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.GlobalState
{
	public static class ErrorHolder
	{
		#region Ctor
		#endregion
		#region Static methods
		public static void ResetManager()
		{
			ErrorHolder.lastExceptions.Clear();
		}
		public static bool ExceptionWasThrown()
		{
			return ErrorHolder.lastExceptions.Count > 0 ;
		}
		public static void RegisterLastException(Exception e)
		{
			ErrorHolder.lastExceptions.Add(e);
		}
		/// <summary>
		/// Call only after ExceptionWasThrown returns true; on an empty list the indexer throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static Exception GetException()
		{
			return lastExceptions[0];
		}
		private static List<Exception> lastExceptions = new List<Exception>();	
		#endregion Static methods
	}
}
