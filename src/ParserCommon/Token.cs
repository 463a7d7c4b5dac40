using Zenletia.Aggiorno.Core.Common;
using System;

namespace ParserCommon
{
	public class Token : ILocation, IDecoration
	{
		public int kind;    // token kind
		public int pos;     // token position in the source text (starting at 0)
		public int col;     // token column (starting at 1)
		public int line;    // token line (starting at 1)
		public string val;  // token value
		public Token next;  // Peek tokens are kept in linked list

		/// <summary>
		/// Leaves kind, val and next untouched.
		/// </summary>
		public void Reset()
		{
			pos = -1;
			col = -1;
			line = -1;
		}

		public int Pos
		{
			get { return pos; }
			set { pos = value; }
		}
		public int Col
		{
			get { return col; }
			set { col = value; }
		}
		public int Line
		{
			get { return line; }
			set { line = value; }
		}
		/// <summary>
		/// Derived from val, so val must not be null. The setter ignores its value.
		/// </summary>
		public int Length
		{
			get { return val.Length; }
			set { }
		}

		public ILocation SafeInstance()
		{
			return Clone();
		}

		public String DecorationName
		{
			get { return "PositionDecoration"; }
		}

		/// <summary>
		/// Shallow copy: the clone shares the original's next chain of peeked tokens.
		/// </summary>
		public Token Clone()
		{
			Token newToken = new Token();
			newToken.kind = this.kind;
			newToken.pos = this.pos;
			newToken.col = this.col;
			newToken.line = this.line;
			newToken.val = this.val;
			newToken.next = this.next;
			return newToken;
		}

		/// <summary>
		/// Calls object.Equals, so a token equals only the same instance, never a Location.
		/// </summary>
		public bool Equals(ILocation location)
		{
			return base.Equals(location);
		}
	}
}
