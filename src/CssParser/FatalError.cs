using System;

namespace CssParser
{
	/// <summary>
	/// Thrown by the Scanner and the Parser when the style text cannot be read as CSS: an
	/// unterminated string, comment or code block, or a token the grammar does not allow where it
	/// stands. The message gives the line and column of the fault.
	/// </summary>
	public class FatalError : Exception
	{
		public FatalError(string m) : base(m) { }
	}
}
