/*
 * Exception that only forwards its message to the base Exception.
 */
using System;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class InvalidPatternException : Exception
	{
		public InvalidPatternException(string message) : base(message)
		{
		}
	}
}
