namespace ASPNETParser.HtmlDom
{
using System;
using System.IO;
using System.Collections.Generic;
using ParserCommon;
using Zenletia.Aggiorno.SharedCommon.Logging;


/// <summary>
/// Splits an ASP.NET page into the tokens of <see cref="Parser"/> (kinds numbered as in
/// <see cref="Errors"/>). Blanks separate tokens and belong to none; the parser reads the text
/// between tokens from the buffer. HTML comments are not tokens: they are kept in
/// <see cref="Comments"/> for the parser. While the skipping target is set, the characters before
/// the next target string are passed over (element content, code, quoted values).
/// </summary>
public class Scanner : ScannerBase, IScanner {
	const int EOL = '\n';
	const int EOF = ParserCommon.Buffer.EOF;

	Token t;          // current token
	Token tokens;     // list of tokens already peeked (first is a dummy)
	string fileName = "";
	int[] lineStarts; // position of the first character of each line

	readonly List<Token> comments = new List<Token>();

	public Scanner(Stream s, MessagingManager messagingManager) {
		buffer = new ParserCommon.Buffer(s, true);
		MsgManager = messagingManager;
		GetNextToken = NextToken;
		Init();
	}

	void Init() {
		string text = buffer.GetString(0, buffer.Length);
		List<int> starts = new List<int>();
		starts.Add(0);
		for (int i = 0; i < text.Length; i++)
			if (text[i] == EOL) starts.Add(i + 1);
		lineStarts = starts.ToArray();

		pos = -1; line = 1; col = 0;
		NextCh();
		pt = tokens = new Token();  // first token is a dummy
	}

	public override string FileName {
		get { return fileName; }
		set { fileName = value; }
	}

	/// <summary>
	/// The HTML comments met while scanning the tokens given so far; each is a token of the whole
	/// comment, delimiters included.
	/// </summary>
	public List<Token> Comments {
		get { return comments; }
	}

	/// <summary>
	/// Line and column of a character position; a position at the end of a line (its line
	/// feed) or past the input stays on the last line.
	/// </summary>
	public Location LocationAt(int position) {
		int l = Array.BinarySearch(lineStarts, position);
		if (l < 0) l = ~l - 1;
		Location loc = new Location();
		loc.pos = position;
		loc.line = l + 1;
		loc.col = position - lineStarts[l] + 1;
		return loc;
	}

	void NextCh() {
		// the character after a line feed starts the next line
		if (ch == EOL) { line++; col = 0; }
		pos = buffer.Pos; ch = buffer.Read(); col++;
	}

	public void ChangeState(int newCh, int newPos, int newCol, int newLine) {
		ch = newCh; pos = newPos; col = newCol; line = newLine;
		buffer.Pos = newPos + 1;
	}

	char CharAt(int p) {
		string s = buffer.GetString(p, p + 1);
		return s.Length == 0 ? '\0' : s[0];
	}

	bool At(string s) {
		return string.Compare(buffer.GetString(pos, pos + s.Length), s, StringComparison.OrdinalIgnoreCase) == 0;
	}

	static bool IsNameStart(char c) {
		return char.IsLetter(c) || c == '_';
	}

	static bool IsNameChar(int c) {
		return c != EOF && (char.IsLetterOrDigit((char)c) || c == '_' || c == '-' || c == '.' || c == ':');
	}

	bool IsBlank(int c) {
		return c == ' ' || c == '\t' || c == '\r' || c == EOL || (c != EOF && MustMapToSpace(c));
	}

	// consumes n characters into the current token
	void Take(int n) {
		for (int i = 0; i < n; i++) NextCh();
	}

	void ScanComment() {
		Token c = new Token();
		c.kind = Parser.noSym; c.pos = pos; c.col = col; c.line = line;
		int beg = pos;
		Take(4);
		while (ch != EOF && !At("-->")) NextCh();
		if (ch != EOF) Take(3);
		c.val = buffer.GetString(beg, pos);
		comments.Add(c);
	}

	Token NextToken() {
		if (skippingTarget.Count > 0)
			while (ch != EOF && SkipThisChar()) NextCh();
		while (IsBlank(ch)) NextCh();
		while (At("<!--")) {
			ScanComment();
			while (IsBlank(ch)) NextCh();
		}

		t = new Token();
		t.pos = pos; t.col = col; t.line = line;
		int beg = pos;

		if (ch == EOF) {
			t.kind = Parser._EOF;
		} else if (IsNameStart((char)ch)) {
			while (IsNameChar(ch)) NextCh();
			t.kind = Parser._ID;
		} else if (char.IsDigit((char)ch)) {
			while (ch != EOF && char.IsDigit((char)ch)) NextCh();
			t.kind = Parser._NUMBERSEQUENCE;
		} else {
			switch (ch) {
				case '<':
					if (At("<%@")) { Take(3); t.kind = Parser._OPENASPDIRECTIVETAG; }
					else if (At("<%")) { Take(2); t.kind = Parser._OPENINLINECODETAG; }
					else if (At("<?")) { Take(2); t.kind = Parser._OPENPHPINLINECODETAG; }
					else if (At("<!doctype")) { Take(9); t.kind = Parser._DOCTYPE; }
					else if (At("</") && IsNameStart(CharAt(pos + 2))) { Take(2); t.kind = Parser._OPENCLOSINGTAG; }
					else if (IsNameStart(CharAt(pos + 1))) { Take(1); t.kind = Parser._OPENTAG; }
					else { Take(1); t.kind = Parser._ANYTOKEN; }
					break;
				case '>': Take(1); t.kind = Parser._CLOSETAG; break;
				case '/':
					if (At("/>")) { Take(2); t.kind = Parser._CLOSEINLINETAG; }
					else { Take(1); t.kind = Parser._ANYTOKEN; }
					break;
				case '%':
					if (At("%>")) { Take(2); t.kind = Parser._CLOSEASPTAG; }
					else { Take(1); t.kind = Parser._ANYTOKEN; }
					break;
				case '?':
					if (At("?>")) { Take(2); t.kind = Parser._CLOSEPHPTAG; }
					else { Take(1); t.kind = Parser._ANYTOKEN; }
					break;
				case '\'': Take(1); t.kind = Parser._SINGLEQUOTE; break;
				case '"': Take(1); t.kind = Parser._DOUBLEQUOTE; break;
				case '=': Take(1); t.kind = Parser._EQUAL; break;
				case '(': Take(1); t.kind = Parser._OPENPAREN; break;
				case ')': Take(1); t.kind = Parser._CLOSEPAREN; break;
				case '\\': Take(1); t.kind = Parser._BACKSLASH; break;
				case '&':
					Take(1);
					t.kind = Parser._ANYTOKEN;
					if (ch == '#') {
						int save = pos;
						NextCh();
						if (ch != EOF && char.IsDigit((char)ch)) {
							while (ch != EOF && char.IsDigit((char)ch)) NextCh();
							if (ch == ';') { NextCh(); t.kind = Parser._CHARNUMBER; }
						}
						if (t.kind != Parser._CHARNUMBER) ChangeState(CharAt(save), save, t.col + 1, t.line);
					} else if (ch != EOF && char.IsLetter((char)ch)) {
						int save = pos;
						while (ch != EOF && char.IsLetterOrDigit((char)ch)) NextCh();
						if (ch == ';') { NextCh(); t.kind = Parser._CHARNAME; }
						else ChangeState(CharAt(save), save, t.col + 1, t.line);
					}
					break;
				default: Take(1); t.kind = Parser._ANYTOKEN; break;
			}
		}
		t.val = buffer.GetString(beg, pos);
		if (t.kind != Parser._EOF) {
			lastNonEmptyPos = pos - 1; lastNonEmptyLine = line; lastNonEmptyCol = col - 1;
		}
		return t;
	}

	// get the next token (possibly a token already seen during peeking)
	public Token Scan() {
		if (tokens.next == null) {
			return NextToken();
		} else {
			pt = tokens = tokens.next;
			return tokens;
		}
	}

	// peek for the next token, ignore pragmas
	public Token Peek() {
		if (pt.next == null) {
			pt.next = NextToken();
		}
		pt = pt.next;
		return pt;
	}

	// make sure that peeking starts at the current scan position
	public void ResetPeek() { pt = tokens; }

} // end Scanner
}
