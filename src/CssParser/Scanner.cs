/*
 * Reads a whole CSS text into memory and hands it out one token at a time through Scan, each token
 * carrying its kind, its text and the 1-based line and column where it begins. Scan tries the
 * token shapes in a fixed order and moves one position forward through the text with Advance,
 * which also keeps the line and column counts. Comments are skipped before a token is started,
 * while strings, url(...) and inline ASP blocks are read whole by helper methods. Text that cannot
 * end a token properly stops the scan with a FatalError naming a line and column.
 */
using System.IO;
using System.Text;

namespace CssParser
{
	/// <summary>
	/// One token of the style text, with the line and column (1-based) where it starts.
	/// </summary>
	public class Token
	{
		public const int EOF = 0;
		public const int S = 1;              // white space
		public const int IDENT = 2;
		public const int HASH = 3;           // #name
		public const int STRING = 4;         // "..." or '...', quotes kept
		public const int NUMBER = 5;
		/// <summary>
		/// For PERCENTAGE and DIMENSION, val holds only the number: "12.5px" gives val "12.5" and
		/// unit "px", and "10%" gives val "10" and unit "%".
		/// </summary>
		public const int PERCENTAGE = 6;
		public const int DIMENSION = 7;      // number followed by a unit
		public const int URI = 8;            // url(...), val holds the inside
		public const int FUNCTION = 9;       // name(, val holds the name
		public const int ATKEYWORD = 10;     // @name, val holds the name
		public const int IMPORTANT_SYM = 11;
		public const int CDO = 12;           // <!--
		public const int CDC = 13;           // -->
		public const int INCLUDES = 14;      // ~=
		public const int DASHMATCH = 15;     // |=
		public const int ASPCODE = 16;       // <% ... %>, kept whole
		public const int DELIM = 17;         // any other single character

		public int kind;
		public string val;
		public string unit;                  // unit of a DIMENSION
		public int line;
		public int col;
	}

	/// <summary>
	/// Turns a CSS stream into tokens following the CSS 2.1 lexical rules. Comments are dropped;
	/// inline ASP code ("&lt;% ... %&gt;") is kept as one token. The whole stream is read when the
	/// scanner is created.
	/// </summary>
	public class Scanner
	{
		private readonly string text;
		private int pos;
		/// <summary>
		/// Advance is the only code that moves pos, so these stay in step with it; col counts
		/// characters, a tab being one.
		/// </summary>
		private int line = 1;
		private int col = 1;

		public Scanner(Stream s)
		{
			// The reader uses UTF-8 unless a byte order mark names another encoding; disposing it
			// closes the stream s as well.
			using (StreamReader reader = new StreamReader(s, Encoding.UTF8, true))
			{
				text = reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Reading past the end gives '\0', so the tests built on Peek fail there instead of
		/// throwing.
		/// </summary>
		private char Peek(int offset)
		{
			int i = pos + offset;
			return i < text.Length ? text[i] : '\0';
		}

		private bool At(string s)
		{
			return string.CompareOrdinal(text, pos, s, 0, s.Length) == 0;
		}

		private void Advance(int n)
		{
			// Stops at the end of the text, so callers may ask for more characters than remain;
			// from 'a' in "a\nb", Advance(2) leaves line one higher and col at 1.
			for (int i = 0; i < n && pos < text.Length; i++)
			{
				if (text[pos] == '\n')
				{
					line++;
					col = 1;
				}
				else
				{
					col++;
				}
				pos++;
			}
		}

		private FatalError Error(int l, int c, string message)
		{
			return new FatalError(string.Format("-- line {0} col {1}: {2}", l, c, message));
		}

		private static bool IsNameStart(char c)
		{
			// Any character above 127 counts as a name start, so non-ASCII characters may begin a
			// name.
			return c == '_' || char.IsLetter(c) || c > 127;
		}

		private static bool IsNameChar(char c)
		{
			return IsNameStart(c) || char.IsDigit(c) || c == '-';
		}

		private bool AtIdentStart()
		{
			char c = Peek(0);
			// A leading '-' starts an identifier only when a name start or an escape follows, so
			// "-moz-box" is an identifier while "-5" gives a DELIM '-' and then a NUMBER.
			if (c == '-')
			{
				c = Peek(1);
				return IsNameStart(c) || (c == '\\' && Peek(2) != '\0');
			}
			return IsNameStart(c) || (c == '\\' && Peek(1) != '\0' && Peek(1) != '\n');
		}

		/// <summary>
		/// Reads name characters (and escapes, kept as written) from the current position.
		/// </summary>
		private string ReadName()
		{
			int start = pos;
			while (pos < text.Length)
			{
				char c = text[pos];
				// An escape is a backslash and the one character after it, copied raw; a backslash
				// before a line feed or at the end ends the name.
				if (c == '\\' && Peek(1) != '\0' && Peek(1) != '\n')
				{
					Advance(2);
				}
				else if (IsNameChar(c))
				{
					Advance(1);
				}
				else
				{
					break;
				}
			}
			return text.Substring(start, pos - start);
		}

		private string ReadString(int l, int c)
		{
			char quote = text[pos];
			int start = pos;
			Advance(1);
			while (true)
			{
				// A raw line break or the end of the text inside the quotes is an error, reported
				// at the l and c the caller passes.
				if (pos >= text.Length || text[pos] == '\n' || text[pos] == '\r')
				{
					throw Error(l, c, "unterminated string");
				}
				if (text[pos] == '\\')
				{
					// A backslash takes the next character with it, so an escaped quote or an
					// escaped line feed does not end the string.
					Advance(2);
				}
				else if (text[pos] == quote)
				{
					Advance(1);
					break;
				}
				else
				{
					Advance(1);
				}
			}
			return text.Substring(start, pos - start);
		}

		private void SkipComment(int l, int c)
		{
			int end = text.IndexOf("*/", pos + 2);
			if (end < 0)
			{
				throw Error(l, c, "unterminated comment");
			}
			Advance(end + 2 - pos);
		}

		/// <summary>
		/// Returns the next token; at the end of the text, a token of kind EOF (again and again).
		/// </summary>
		public Token Scan()
		{
			while (At("/*"))
			{
				SkipComment(line, col);
			}

			Token t = new Token();
			t.line = line;
			t.col = col;

			// Once the end is reached, every call returns a new EOF token with an empty val.
			if (pos >= text.Length)
			{
				t.kind = Token.EOF;
				t.val = string.Empty;
				return t;
			}

			char ch = text[pos];
			int start = pos;

			if (char.IsWhiteSpace(ch))
			{
				while (pos < text.Length && char.IsWhiteSpace(text[pos]))
				{
					Advance(1);
				}
				t.kind = Token.S;
			}
			else if (ch == '"' || ch == '\'')
			{
				t.kind = Token.STRING;
				t.val = ReadString(t.line, t.col);
				return t;
			}
			else if (At("<%"))
			{
				// Searching from after "<%" keeps "<%>" from closing itself; val, set at the end
				// of Scan, is the whole block with its delimiters.
				int end = text.IndexOf("%>", pos + 2);
				if (end < 0)
				{
					throw Error(t.line, t.col, "unterminated inline code block");
				}
				Advance(end + 2 - pos);
				t.kind = Token.ASPCODE;
			}
			else if (At("<!--"))
			{
				Advance(4);
				t.kind = Token.CDO;
			}
			else if (At("-->"))
			{
				Advance(3);
				t.kind = Token.CDC;
			}
			else if (char.IsDigit(ch) || (ch == '.' && char.IsDigit(Peek(1))))
			{
				// Handles "12", "12.5" and ".5"; in "3." the point is left for the next token, a
				// DELIM.
				while (char.IsDigit(Peek(0)))
				{
					Advance(1);
				}
				if (Peek(0) == '.' && char.IsDigit(Peek(1)))
				{
					Advance(1);
					while (char.IsDigit(Peek(0)))
					{
						Advance(1);
					}
				}
				t.val = text.Substring(start, pos - start);
				if (Peek(0) == '%')
				{
					Advance(1);
					t.kind = Token.PERCENTAGE;
					t.unit = "%";
				}
				else if (AtIdentStart())
				{
					t.kind = Token.DIMENSION;
					t.unit = ReadName();
				}
				else
				{
					t.kind = Token.NUMBER;
				}
				return t;
			}
			else if (AtIdentStart())
			{
				string name = ReadName();
				// "url(" in any case becomes a URI token; any other name followed by '(' becomes a
				// FUNCTION whose '(' is consumed but left out of val.
				if (Peek(0) == '(')
				{
					if (string.Compare(name, "url", true) == 0)
					{
						t.kind = Token.URI;
						t.val = ReadUri(t.line, t.col);
						return t;
					}
					Advance(1);
					t.kind = Token.FUNCTION;
					t.val = name;
					return t;
				}
				t.kind = Token.IDENT;
				t.val = name;
				return t;
			}
			else if (ch == '#' && (IsNameChar(Peek(1)) || Peek(1) == '\\'))
			{
				// val keeps the '#', as in "#fff"; a digit may follow '#' directly, since any name
				// character is accepted.
				Advance(1);
				t.kind = Token.HASH;
				t.val = "#" + ReadName();
				return t;
			}
			else if (ch == '@' && (IsNameStart(Peek(1)) || Peek(1) == '-'))
			{
				// Unlike HASH, val drops the '@', so "@media" gives "media".
				Advance(1);
				t.kind = Token.ATKEYWORD;
				t.val = ReadName();
				return t;
			}
			else if (ch == '!')
			{
				Advance(1);
				int l = line, c = col;
				// Whitespace and comments may stand between '!' and "important", which is matched
				// in any case; val is always "!important", and anything else throws at the
				// position just after '!'.
				while (pos < text.Length && (char.IsWhiteSpace(text[pos]) || At("/*")))
				{
					if (At("/*"))
					{
						SkipComment(line, col);
					}
					else
					{
						Advance(1);
					}
				}
				if (pos + 9 <= text.Length && string.Compare(text.Substring(pos, 9), "important", true) == 0)
				{
					Advance(9);
					t.kind = Token.IMPORTANT_SYM;
					t.val = "!important";
					return t;
				}
				throw Error(l, c, "\"important\" expected after \"!\"");
			}
			else if (At("~="))
			{
				Advance(2);
				t.kind = Token.INCLUDES;
			}
			else if (At("|="))
			{
				Advance(2);
				t.kind = Token.DASHMATCH;
			}
			else
			{
				Advance(1);
				t.kind = Token.DELIM;
			}

			t.val = text.Substring(start, pos - start);
			return t;
		}

		/// <summary>
		/// Reads "url(" up to its closing parenthesis; the result is the inside, trimmed, with any
		/// quotes kept.
		/// </summary>
		private string ReadUri(int l, int c)
		{
			// pos is on '(' here; the contents are either quoted, read by ReadString with the
			// quotes kept, or unquoted, ending at ')' or whitespace.
			Advance(1);
			while (char.IsWhiteSpace(Peek(0)))
			{
				Advance(1);
			}
			string inside;
			if (Peek(0) == '"' || Peek(0) == '\'')
			{
				inside = ReadString(line, col);
			}
			else
			{
				int start = pos;
				while (pos < text.Length && text[pos] != ')' && !char.IsWhiteSpace(text[pos]))
				{
					Advance(1);
				}
				inside = text.Substring(start, pos - start);
			}
			while (char.IsWhiteSpace(Peek(0)))
			{
				Advance(1);
			}
			// url( "a.png" ) gives "\"a.png\"", while url(a b) throws because 'b' stands where ')'
			// must.
			if (Peek(0) != ')')
			{
				throw Error(l, c, "\")\" expected to close url(");
			}
			Advance(1);
			return inside;
		}
	}
}
