namespace ParserCommon
{
	/// <summary>
	/// Snapshot of character, position, column and line, in the argument order of
	/// IScanner.ChangeState.
	/// </summary>
	public class ScannerState
	{
		int newCh;
		int newPos;
		int newCol;
		int newLine;

		public ScannerState(int newCh, int newPos, int newCol, int newLine)
		{
			this.Ch = newCh;
			this.Pos = newPos;
			this.Col = newCol;
			this.Line = newLine;
		}

		public int Ch
		{
			get
			{
				return this.newCh;
			}

			set
			{
				this.newCh = value;
			}
		} // End Property
		public int Pos
		{
			get
			{
				return this.newPos;
			}
			set
			{
				this.newPos = value;
			}
		} // End Property

		public int Col
		{
			get
			{
				return this.newCol;
			}
			set
			{
				this.newCol = value;
			}
		} // End Property

		public int Line
		{
			get
			{
				return this.newLine;
			}
			set
			{
				this.newLine = value;
			}
		} // End Property

	} // End Class
} // End Namespace
