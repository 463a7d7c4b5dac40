using Zenletia.Aggiorno.Core.Common;
using System;

namespace ParserCommon
{
	public class OriginalLocation : Location
	{
		/// <summary>
		/// Copies the four values, so later changes to l leave this decoration unchanged.
		/// </summary>
		public OriginalLocation(ILocation l)
		{
			this.Pos = l.Pos;
			this.Col = l.Col;
			this.Line = l.Line;
			this.Length = l.Length;
		}

		public override String DecorationName
		{
			get { return "OriginalPositionDecoration"; }
		}
	}
}
