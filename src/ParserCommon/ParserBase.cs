using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common;

namespace ParserCommon
{
	public class ParserBase
	{
		/// <summary>
		/// Marks StartLine and StartColumn as unset, in which case token positions are reported
		/// unshifted.
		/// </summary>
		public const int NoOffset = -1;

		public IScanner scanner;

		int startLine = NoOffset;
		int startColumn = NoOffset;

		public int StartLine
		{
			get 
			{
				return startLine;
			}
			set
			{
				startLine = value;
			} 
		}

		public int StartColumn
		{
			get 
			{
				return startColumn;
			}
			set
			{
				startColumn = value;
			} 
		}

		private Token lastTagOpened;

		/// <summary>
		/// Kept as a clone so later changes to t do not move the reported tag start. The clone
		/// still shares t's next chain.
		/// </summary>
		protected void SetTagStart(Token t)
		{
			lastTagOpened = t.Clone();
		}

		private Token lastQuotedStringOpened;

		protected void SetQuotedStringStart(Token t)
		{
			lastQuotedStringOpened = t.Clone();
		}
	
		// to skip element content
		protected bool skippingContent = false;

		public bool SkippingContent
		{
			get
			{
				return skippingContent;
			}
			set
			{
                this.skippingContent = value;
			}
		}

		/// <summary>
		/// Adds to the scanner's existing targets rather than replacing them. ResetContentSkipping
		/// clears them all.
		/// </summary>
		protected void SkipContentUntil(string[] tokenDesc)
		{
			skippingContent = true;
			scanner.SkippingTarget.AddRange(tokenDesc);
		}

		protected void ResetContentSkipping()
		{
			skippingContent = false;
			scanner.ResetContentSkipping();
		}

		protected void ResetSkippingPositions()
		{
			scanner.ResetSkippingPositions();
		}

		protected virtual void SetSyncConditions()
		{}

		protected virtual void InitCharacterMapping()
		{}

		protected bool processComments=true;
		
		/// <summary>
		/// Checks run in order: tolerance 5, then MustStopSync, then tolerance 0. Any other
		/// tolerance writes nothing unless MustStopSync is true.
		/// </summary>
		protected virtual void LogUserMessages(int tolerance, 
			int expectedTokenKind, Token la)
        {
            if (tolerance == 5)
            {
                this.MsgManager.WriteUserMessage(GetFixedStartLine(la), GetFixedStartColumn(la), "UnclosedScript");
                return;
            }

            if (MustStopSync())
            {
                Token t = la;
                if (this.lastTagOpened != null)
                    t = lastTagOpened;

                this.MsgManager.WriteUserMessage(GetFixedStartLine(t), GetFixedStartColumn(t), "SynchWithTag");
                return;
            }  
       
            if (tolerance == 0)
            {
                // SingleQuote, DoubleQuote and EOF default to -1, so subclasses must override them
                // with real token kinds for this test to mean anything.
                if ((expectedTokenKind == this.SingleQuote || expectedTokenKind == DoubleQuote)

                && la.kind == this.EOF)
                {
                    Token t = la;
                    if (this.lastQuotedStringOpened != null)
                        t = lastQuotedStringOpened;

                    this.MsgManager.WriteUserMessage(GetFixedStartLine(t), GetFixedStartColumn(t), "UnclosedStringReachedEOF");

                }
                else
                {
                    this.MsgManager.WriteUserMessage(GetFixedStartLine(la), GetFixedStartColumn(la), "UnrecognizedElement");
                }
            }
        }

		private int GetFixedStartLine(Token tok)
		{
			if (startLine == NoOffset)
				return tok.line;

			return tok.line + startLine - 1;

		}

		/// <summary>
		/// Only tokens in column 1 are shifted. For example, startColumn 5 with col 1 gives 5; col
		/// 4 stays 4.
		/// </summary>
		private int GetFixedStartColumn(Token tok)
		{
			if (tok.col == 1 && startColumn > 0)
				return tok.col + startColumn - 1;
			else
				return tok.col;		
		}

		protected virtual bool MustStopSync()
		{
			return false;
		}

		/// <summary>
		/// Placeholder token kinds; subclasses return the real ones.
		/// </summary>
		protected virtual int EOF
		{
			get{return -1;}
		}

		protected virtual int SingleQuote
		{
			get{return -1;}
		}

		protected virtual int DoubleQuote
		{
			get{return -1;}
		}

        MessagingManager messagingManager;
        public MessagingManager MsgManager 
        {
            get{return this.messagingManager;}
            set{this.messagingManager = value;}
        }
	}
}
