using System.IO;
using System.Text;

namespace ParserCommon
{
	// The scanner buffer: holds the whole input, decoded, and reads it one character at a time.
	// Positions are character offsets from the start of the input (starting at 0).
	public class Buffer
	{
		public const int EOF = char.MaxValue + 1;

		protected string text;     // the decoded input
		protected int bufPos;      // position of the next character to read
		protected bool eofReached;

		// The stream is read to its end with the encoding its byte order mark names, UTF-8
		// otherwise; a user stream is left open for its owner.
		public Buffer(Stream s, bool isUserStream)
		{
			StreamReader reader = new StreamReader(s, Encoding.UTF8, true);
			text = reader.ReadToEnd();
			if (!isUserStream)
				reader.Close();
			bufPos = 0;
		}

		// Shares the other buffer's input and position.
		public Buffer(Buffer b)
		{
			text = b.text;
			bufPos = b.bufPos;
			eofReached = b.eofReached;
		}

		public bool EOFReached
		{
			get { return eofReached; }
		}

		public virtual int Read()
		{
			if (bufPos < text.Length)
				return text[bufPos++];
			eofReached = true;
			return EOF;
		}

		public int Peek()
		{
			if (bufPos < text.Length)
				return text[bufPos];
			return EOF;
		}

		// The characters from beg up to, not including, end; the range is cut at the end of
		// the input, so a range past it gives an empty string.
		public string GetString(int beg, int end)
		{
			if (end > text.Length)
				end = text.Length;
			if (beg < 0)
				beg = 0;
			if (beg >= end)
				return string.Empty;
			return text.Substring(beg, end - beg);
		}

		public int Pos
		{
			get { return bufPos; }
			set
			{
				bufPos = value;
				eofReached = false;
			}
		}

		public int Length
		{
			get { return text.Length; }
		}
	}
}
