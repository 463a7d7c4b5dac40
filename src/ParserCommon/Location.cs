using Zenletia.Aggiorno.Core.Common;
using System;

namespace ParserCommon
{
	public class Location : ILocation, IDecoration
	{
		/// <summary>
		/// Every field starts at -1, meaning unset, and Reset restores that.
		/// </summary>
		public int pos = -1;
		public int col = -1;    // column number of token start
		public int line = -1;   // line number of token start
		public int length = -1; // the length is needed for some types of error reporting

		public void Reset()
		{
			pos = -1;
			col = -1;
			line = -1;
			length = -1;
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
		public int Length
		{
			get { return length; }
			set { length = value; }
		}

		/// <summary>
		/// Returns this object rather than a copy, so setters on the result change this location.
		/// </summary>
		public ILocation SafeInstance()
		{
			return this;
		}

		public virtual String DecorationName
		{
			get { return "PositionDecoration"; }
		}

		/// <summary>
		/// Only another Location can be equal, so a Token at the same place never matches.
		/// Otherwise all four fields must agree.
		/// </summary>
		public bool Equals(ILocation location)
		{
			if (!(location is Location))
				return false;
			
			if (location == this) 
				return true;

			return this.pos == location.Pos && this.col == location.Col && this.line == location.Line && this.length == location.Length;
		}
	}
}
