using Zenletia.Aggiorno.SharedCommon.Logging;
using System.Collections;

namespace ParserCommon
{
	public interface IScanner
	{
		/// <summary>
		/// Restores a saved character, position, column and line, in ScannerState order.
		/// </summary>
		void ChangeState(int newCh, int newPos, int newCol, int newLine);

		int CurrentPosition
		{
			get;
		}

		int CurrentCharacter
		{
			get;
		}

		Buffer Buffer
		{
			get;
		}

		Token Scan();
		Token PeekWithNoSkip();

	    ArrayList SkippingTarget
	    {
	        get;
	        set;
	    }

		int LastSkippedPos
		{
			get;
		}

		int LastSkippedLine
		{
			get;
		}

		int LastSkippedCol
		{
			get;
		}

		int LastNonEmptyCol
		{
			get;
		}

		int LastNonEmptyLine
		{
			get;
		}

		int LastNonEmptyPos
		{
			get;
		}

		string FileName
		{
			get; set;
		}

        MessagingManager MsgManager
        {
            get;
            set;
        }

        Token Peek();
        void ResetPeek();
        void ResetContentSkipping();
        void ResetSkippingPositions();
        void SetCharsToMapToSpace(int[] chars);
        string GetFilteredString(int beg, int end);

        /// <summary>
        /// True when tokenDesc is one of the current skipping targets.
        /// </summary>
        bool MustStopSkipping(string tokenDesc);
	}
}
