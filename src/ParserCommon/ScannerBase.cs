using System.Collections;
using System.Text;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace ParserCommon
{
	/// <summary>
	/// Shared scanner state. GetNextToken must be assigned before peeking.
	/// </summary>
	public class ScannerBase
	{
		protected int ch;  // current input character
		protected int pos;  // byte position of current character
		protected // position of last skipped characters (these are characters which do not belong to any of the actual tokens)
		int lastSkippedPos;
		protected int lastSkippedLine;
		protected int lastSkippedCol;
		protected int col;  // column number of current character
		protected int line; // line number of current character

		// position of last non-structural characters, i.e. everything expect blanks, tabs, linefeeds
		protected int lastNonEmptyCol;
		protected int lastNonEmptyLine;
		protected int lastNonEmptyPos;

		public int LastNonEmptyCol
		{
			get
			{  return lastNonEmptyCol;  }
		}

		public int LastNonEmptyLine
		{
			get
			{  return lastNonEmptyLine;  }
		}

		public int LastNonEmptyPos
		{
			get
			{  return lastNonEmptyPos;  }
		}

		public int LastSkippedPos // End Property
		{
			get
			{
				return lastSkippedPos;
			}
		}

		public int LastSkippedLine // End Property
		{
			get
			{
				return lastSkippedLine;
			}
		}

		public int LastSkippedCol // End Property
		{
			get
			{
				return lastSkippedCol;
			}
		}

		protected Token pt;                        // current peek token
		public Buffer buffer;                   // scanner buffer
		
		public Buffer Buffer
		{
			get
			{
				return buffer;
			}
		} // End Property

		public int CurrentPosition
		{
			get
			{
				return pos;
			}
		}

		public int CurrentCharacter
		{
			get
			{
				return ch;
			}
		}

		public ArrayList SkippingTarget
		{
			get
			{
				return this.skippingTarget;
			}

			set
			{
				skippingTarget = value;
			}
		}

		public void ResetContentSkipping()
		{
			SkippingTarget.Clear();
		}

		public void ResetSkippingPositions()
		{
			// Resets to 0, not to the -1 used for unset locations.
			lastSkippedPos = 0;
			lastSkippedLine = 0;
			lastSkippedCol = 0;
		}

		/// <summary>
		/// Peeked tokens are cached on the next chain, so peeking again after a reset reuses them
		/// instead of rescanning. pt must not be null.
		/// </summary>
		public Token PeekWithNoSkip()
		{
			if (pt.next == null)
                pt = pt.next = GetNextToken();
			else
				pt = pt.next;
			return pt;
		}

		public bool MustStopSkipping(string tokenDesc)
		{		
			return (skippingTarget.IndexOf(tokenDesc) != -1);
		}

		public delegate Token NextTokenDelegate();

		public NextTokenDelegate GetNextToken;

		/// <summary>
		/// Returns true while no skipping target starts at pos, compared case-insensitively. With
		/// an empty target list it never skips, and it stops once EOF leaves no text to compare.
		/// Each skipped character's position is recorded.
		/// </summary>
		protected bool SkipThisChar()
		{
			bool retVal = false;
			bool eof = false;

			if (skippingTarget.Count > 0)
			{                                                  
				retVal = true;

				for (int i = 0; retVal && (i < skippingTarget.Count); i++)
				{
					// Reads as many characters as the target has, starting at pos.
					string targetString = buffer.GetString(pos, pos + ((string)skippingTarget[i]).Length);

					eof = (buffer.EOFReached && (targetString == string.Empty));
					// The loop ends at the first target that matches, or at EOF.
					retVal = !eof && (((string)skippingTarget[i]).ToLower() != targetString.ToLower());
				}
			}

			if (retVal)
			{
				lastSkippedPos = pos;
				lastSkippedLine = line;
				lastSkippedCol = col;
			}

			return retVal;
		}

		/// <summary>
		/// Hashtable.Add throws if a character is already in the set, so each character may be
		/// given only once.
		/// </summary>
		public virtual void SetCharsToMapToSpace(int[] chars)
		{
			foreach (int num in chars)
			{
				this.charsToMapToSpace.Add(num, true);
			}
		}

		/// <summary>
		/// throwOnInvalidBytes makes GetBytes throw for a lone surrogate such as 0xD800, which
		/// MustMapToSpace then treats as a space.
		/// </summary>
		private UTF8Encoding UTF8Encoder = new UTF8Encoding(true, true);

		protected ArrayList skippingTarget = new ArrayList();
		protected Hashtable charsToMapToSpace = new Hashtable();

		protected virtual bool MustMapToSpace(int c)
		{
			try
			{
				// (char)c keeps only the low 16 bits of values above 0xFFFF.
				UTF8Encoder.GetBytes(new char[] { (char)c });
			}
			catch(System.Exception)
			{
				return true;
			}
			
			return charsToMapToSpace[c] != null;
		}

		public string GetFilteredString(int beg, int end)
		{
			 // Each mapped character becomes one space, so the length and offsets are kept.
			 // Characters that MustMapToSpace rejects only by encoding are not replaced here.
			 StringBuilder buff = new StringBuilder(buffer.GetString(beg, end));
			foreach (int key in charsToMapToSpace.Keys)
			{
				buff.Replace((char)key, ' ');
			}

			return buff.ToString();
		}

		/// <summary>
		/// The base scanner has no file name, and the setter discards the value.
		/// </summary>
		public virtual string FileName 
		{
			get{return "";}
			set{}
		}

        MessagingManager messagingManager;
        public MessagingManager MsgManager 
        {
            get{return this.messagingManager;}
            set{this.messagingManager = value;}
        }

    } // end Scanner
} // end namespace
