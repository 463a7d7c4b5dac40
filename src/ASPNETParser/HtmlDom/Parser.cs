namespace ASPNETParser.HtmlDom
{
using System;
using System.Collections.Generic;
using ParserCommon;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;


/// <summary>
/// Reads an ASP.NET page into the flat, source ordered element sequence of <see cref="ASP"/>:
/// literal text, comments, start, inlined and end tags, the doctype, directives and inline code
/// blocks. Nesting is left to the closers. Errors do not stop the parse: they go to the user
/// messages (see <see cref="ParserBase.LogUserMessages"/>) and the parse goes on with the next
/// token.
/// </summary>
public class Parser : ParserBase {
	public const int _EOF = 0;
	public const int _SINGLEQUOTE = 1;
	public const int _DOUBLEQUOTE = 2;
	public const int _ANYTOKEN = 3;
	public const int _ID = 4;
	public const int _CHARNAME = 5;
	public const int _CHARNUMBER = 6;
	public const int _COLOR = 7;
	public const int _NUMBERSEQUENCE = 8;
	public const int _OPENTAG = 9;
	public const int _OPENCLOSINGTAG = 10;
	public const int _CLOSETAG = 11;
	public const int _CLOSEINLINETAG = 12;
	public const int _OPENASPDIRECTIVETAG = 13;
	public const int _OPENINLINECODETAG = 14;
	public const int _CLOSEASPTAG = 15;
	public const int _OPENPHPINLINECODETAG = 16;
	public const int _CLOSEPHPTAG = 17;
	public const int _SCRIPTTAGNAME = 18;
	public const int _OPENIECONDBLOCK = 19;
	public const int _CLOSEIECONDBLOCK = 20;
	public const int _SCRIPT = 21;
	public const int _DOCTYPE = 22;
	public const int _OPENPAREN = 23;
	public const int _CLOSEPAREN = 24;
	public const int _EQUAL = 25;
	public const int _EQUALSLASH = 26;
	public const int _BACKSLASH = 27;
	public const int maxT = 27;
	public const int noSym = 28;

	const int minErrDist = 2;
	const int scriptTolerance = 5;

	/// <summary>
	/// Elements whose content is not markup: it is read raw up to their end tag.
	/// </summary>
	static readonly string[] rawContentTags = { "script", "style" };

	static readonly char[] blanks = { ' ', '\t', '\r', '\n' };

	public Token t;    // last recognized token
	public Token la;   // lookahead token
	int errDist = minErrDist;
	public Errors errors;

	Scanner htmlScanner;
	ElementSequence elements;
	/// <summary>
	/// Where the pending literal text starts, or -1 while a construct is being read.
	/// </summary>
	int textStart = -1;
	bool inQuotedString;
	/// <summary>
	/// Where an unclosed quoted value ended (the end of the page), or -1.
	/// </summary>
	int unclosedValueEnd = -1;
	List<Token> pendingComments = new List<Token>();

	public HtmlDocument ASP;

	public Parser(Scanner scanner) {
		this.scanner = scanner;
		htmlScanner = scanner;
		MsgManager = scanner.MsgManager;
		errors = new Errors();
		elements = new ElementSequence();
		ASP = new HtmlDocument(elements);
	}

	public string FileName {
		get { return scanner.FileName; }
		set { scanner.FileName = value; }
	}

	protected override int EOF { get { return _EOF; } }
	protected override int SingleQuote { get { return _SINGLEQUOTE; } }
	protected override int DoubleQuote { get { return _DOUBLEQUOTE; } }

	/// <summary>
	/// Form feeds and vertical tabs separate tokens as blanks do.
	/// </summary>
	protected override void InitCharacterMapping() {
		scanner.SetCharsToMapToSpace(new int[] { '\f', '\v' });
	}

	/// <summary>
	/// A tag left open stops at the start of the next tag (or at the end of the page), which
	/// is reported against the tag left open; an open quoted string runs to the end instead.
	/// </summary>
	protected override bool MustStopSync() {
		return IsTagStart(la.kind) || (la.kind == _EOF && !inQuotedString);
	}

	static bool IsTagStart(int kind) {
		return kind == _OPENTAG || kind == _OPENCLOSINGTAG || kind == _OPENASPDIRECTIVETAG
			|| kind == _OPENPHPINLINECODETAG || kind == _DOCTYPE;
	}

	void SynErr(int n, int tolerance, int expectedKind) {
		if (errDist >= minErrDist) {
			errors.SynErr(la.line, la.col, n);
			LogUserMessages(tolerance, expectedKind, la);
		}
		errDist = 0;
	}

	void Get() {
		t = la;
		la = scanner.Scan();
		++errDist;
		TakeComments();
	}

	/// <summary>
	/// Keeps the comments met before the lookahead token until the text around them is ended.
	/// </summary>
	void TakeComments() {
		if (processComments) pendingComments.AddRange(htmlScanner.Comments);
		htmlScanner.Comments.Clear();
	}

	/// <summary>
	/// Appends the literal text from textStart up to, not including, end; a pending comment
	/// inside it ends the text before it, and the text goes on after it.
	/// </summary>
	void FlushText(int end) {
		foreach (Token c in pendingComments) {
			if (textStart >= 0 && c.pos >= textStart && c.pos < end) {
				AppendText(c.pos);
				textStart = c.pos + c.val.Length;
			}
			ILocation commentEnd = htmlScanner.LocationAt(c.pos + c.val.Length - 1);
			elements.Add(ParserUtilities.CreateTagBlock(Globals.COMMENT_TAG, Globals.XHTML_NS, new Text(ParserUtilities.RemoveCommentTags(c.val)), c, commentEnd));
		}
		pendingComments.Clear();
		AppendText(end);
		textStart = -1;
	}

	/// <summary>
	/// Text made only of blanks between elements is layout, not content: it makes a Spaces
	/// element that counts its line breaks. Blanks before the first element or after the last
	/// make no element.
	/// </summary>
	void AppendText(int end) {
		if (textStart >= 0 && end > textStart) {
			string text = scanner.Buffer.GetString(textStart, end);
			ILocation start = htmlScanner.LocationAt(textStart), last = htmlScanner.LocationAt(end - 1);
			if (text.Trim(blanks).Length == 0) {
				if (elements.Count == 0 || la.kind == _EOF && end == la.pos) return;
				AttributeList spacesAttributes = new AttributeList();
				spacesAttributes.AddSerializedAttribute("count", (text.Split('\n').Length - 1).ToString(), new Location(), new Location());
				elements.Add(ParserUtilities.SetTagBlock(new TagBlock(ParserUtilities.CreateTag(Globals.SPACES_TAG, Globals.XHTML_NS, spacesAttributes, start, last)), start, last));
			} else {
				elements.Add(ParserUtilities.CreateTagBlock(Globals.LITERAL_TEXT_NODE_TAG, Globals.XHTML_NS, new Text(text), start, last));
			}
		}
	}

	/// <summary>
	/// A construct ends at the last character of its last token ("/&gt;", "%&gt;"). It is given as
	/// a token, which each element taking it copies: a shared location would be moved twice by
	/// the fragment adjuster (start and closing tag of an inlined tag).
	/// </summary>
	Token LastCharOf(Token tok) {
		Token last = tok.Clone();
		last.pos += tok.val.Length - 1; last.col += tok.val.Length - 1;
		return last;
	}

	/// <summary>
	/// The text after a construct starts just after its last token.
	/// </summary>
	void EndConstruct() {
		textStart = Math.Max(t.pos + t.val.Length, unclosedValueEnd);
		unclosedValueEnd = -1;
	}

	public void Parse() {
		InitCharacterMapping();
		la = new Token();
		la.val = "";
		textStart = 0;
		Get();
		DocContent();
	}

	void DocContent() {
		while (la.kind != _EOF) {
			switch (la.kind) {
				case _OPENTAG:
					FlushText(la.pos); Tag(); break;
				case _OPENCLOSINGTAG:
					FlushText(la.pos); EndTag(); break;
				case _OPENASPDIRECTIVETAG:
					FlushText(la.pos); Directive(); break;
				case _OPENINLINECODETAG:
				case _OPENPHPINLINECODETAG:
					FlushText(la.pos); InlineCode(); break;
				case _DOCTYPE:
					FlushText(la.pos); Doctype(); break;
				default:
					Get(); break;   // literal text
			}
		}
		FlushText(la.pos);
	}

	void Tag() {
		Token open = la;
		SetTagStart(la);
		Get();
		Get();
		string name = t.val;
		AttributeList attrs = new AttributeList();
		Parameters(attrs, _CLOSETAG);
		Tag tag;
		bool rawContent = Array.IndexOf(rawContentTags, name.ToLower()) != -1;
		if (la.kind == _CLOSEINLINETAG) {
			Get();
			tag = ParserUtilities.NewTagInlined(name, Globals.XHTML_NS, attrs).GetLegalTag();
			rawContent = false;
		} else {
			if (la.kind == _CLOSETAG) {
				if (rawContent) SkipContentUntil(new string[] { "</" + name });
				Get();
			} else {
				SynErr(_CLOSETAG, 0, _CLOSETAG);
				rawContent = false;
			}
			tag = ParserUtilities.NewTag(name, Globals.XHTML_NS, attrs);
		}
		tag.StartLocation = open;
		tag.FinalLocation = LastCharOf(t);
		elements.Add(tag);
		EndConstruct();
		if (rawContent) ScriptBlock();
	}

	/// <summary>
	/// The content of a script or style element: the scanner has passed over it, up to its end
	/// tag, which is left as the lookahead; the content stays pending as literal text.
	/// </summary>
	void ScriptBlock() {
		ResetContentSkipping();
		if (la.kind == _EOF) SynErr(32, scriptTolerance, _OPENCLOSINGTAG);
	}

	void EndTag() {
		Token open = la;
		SetTagStart(la);
		Get();
		Get();
		string name = t.val;
		while (la.kind != _CLOSETAG && !MustStopSync()) {
			SynErr(33, 0, _CLOSETAG);
			Get();
		}
		if (la.kind == _CLOSETAG) Get();
		else SynErr(_CLOSETAG, 0, _CLOSETAG);
		EndTag endTag = ParserUtilities.NewEndTag(name);
		endTag.StartLocation = open;
		endTag.FinalLocation = t;
		elements.Add(endTag);
		EndConstruct();
	}

	/// <summary>
	/// &lt;%@ Name attributes %&gt;: the first attribute names the directive.
	/// </summary>
	void Directive() {
		Token open = la;
		SetTagStart(la);
		Get();
		AttributeList attrs = new AttributeList();
		Parameters(attrs, _CLOSEASPTAG);
		if (la.kind == _CLOSEASPTAG) Get();
		else SynErr(_CLOSEASPTAG, 0, _CLOSEASPTAG);
		Tag directive = new TagInlined(ParserUtilities.GetAspDirectiveTagName(attrs), Globals.ASP_NS, attrs.RemoveFirst());
		directive.StartLocation = open;
		directive.FinalLocation = LastCharOf(t);
		elements.Add(directive);
		EndConstruct();
	}

	/// <summary>
	/// &lt;% %&gt;, &lt;%= %&gt;, &lt;%# %&gt;, &lt;%: %&gt;, &lt;%-- --%&gt; and &lt;? ?&gt;: the code is kept
	/// as text, trimmed, with its kind.
	/// </summary>
	void InlineCode() {
		Token open = la;
		int codeStart = open.pos + open.val.Length;
		int closeKind = _CLOSEASPTAG;
		string closing = "%>";
		string kind;
		if (open.kind == _OPENPHPINLINECODETAG) {
			kind = "php"; closeKind = _CLOSEPHPTAG; closing = "?>";
		} else {
			string marker = scanner.Buffer.GetString(codeStart, codeStart + 2);
			if (marker == "--") { kind = "comment"; closing = "--%>"; codeStart += 2; }
			else if (marker.StartsWith("=")) { kind = "expression"; codeStart++; }
			else if (marker.StartsWith("#")) { kind = "databinding"; codeStart++; }
			else if (marker.StartsWith(":")) { kind = "encoded"; codeStart++; }
			else kind = "statements";
		}
		SkipContentUntil(new string[] { closing });
		Get();
		ResetContentSkipping();
		int codeEnd = la.pos;
		while (la.kind != closeKind && la.kind != _EOF) Get();
		if (la.kind == closeKind) Get();
		else SynErr(closeKind, 0, closeKind);
		string code = scanner.Buffer.GetString(codeStart, codeEnd).Trim();
		AttributeList alist = new AttributeList();
		alist.AddSerializedAttribute("kind", kind, new Location(), new Location());
		elements.Add(ParserUtilities.CreateTagBlock(Globals.ASPNET_INLINE_CODE_ELEMENT_TAG, Globals.ASP_NS, alist, new Text(code), open, LastCharOf(t)));
		EndConstruct();
	}

	/// <summary>
	/// &lt;!DOCTYPE ...&gt;: the rest of the declaration is kept as the value attribute.
	/// </summary>
	void Doctype() {
		Token open = la;
		SetTagStart(la);
		SkipContentUntil(new string[] { ">" });
		Get();
		ResetContentSkipping();
		int beg = open.pos + open.val.Length;
		string rest = scanner.Buffer.GetString(beg, la.pos);
		string value = rest.Trim();
		int valueStart = beg + rest.IndexOf(value);
		if (la.kind == _CLOSETAG) Get();
		else SynErr(_CLOSETAG, 0, _CLOSETAG);
		AttributeList attrs = new AttributeList();
		attrs.AddSerializedAttribute(Globals.VALUE_ATTR, value,
			htmlScanner.LocationAt(valueStart), htmlScanner.LocationAt(valueStart + value.Length));
		Tag doctype = new TagInlined(Globals.DOCTYPE_TAG, Globals.XHTML_NS, attrs);
		doctype.StartLocation = open;
		doctype.FinalLocation = t;
		elements.Add(doctype);
		EndConstruct();
	}

	/// <summary>
	/// Attributes up to the end of the tag (or directive); code blocks among them are kept as
	/// value-only attributes. Stops before a token that ends or interrupts the tag.
	/// </summary>
	void Parameters(AttributeList attrs, int endKind) {
		while (la.kind != endKind && la.kind != _CLOSEINLINETAG && !MustStopSync()) {
			if (la.kind == _ID) {
				Parameter(attrs);
			} else if (la.kind == _OPENINLINECODETAG) {
				Token open = la;
				SkipContentUntil(new string[] { "%>" });
				Get();
				ResetContentSkipping();
				if (la.kind == _CLOSEASPTAG) Get();
				else SynErr(_CLOSEASPTAG, 0, _CLOSEASPTAG);
				attrs.AddAttribute(new StringAttribute(scanner.Buffer.GetString(open.pos, t.pos + t.val.Length), open, t));
			} else {
				SynErr(endKind == _CLOSEASPTAG ? 40 : 33, 0, endKind);
				Get();
			}
		}
	}

	/// <summary>
	/// name, name="value", name='value' or name=value.
	/// </summary>
	void Parameter(AttributeList attrs) {
		Get();
		IdAttribute id = new IdAttribute(t.val, t);
		if (la.kind != _EQUAL) {
			attrs.AddAttribute(id);
			return;
		}
		Token equals = la;
		Get();
		if (la.kind == _DOUBLEQUOTE || la.kind == _SINGLEQUOTE) {
			Token open = la;
			ILocation close = LiteralString();
			int end = close.Pos < 0 ? la.pos : t.pos + 1;
			attrs.AddAttribute(new IdValueAttribute(id, scanner.Buffer.GetString(open.pos, end), equals, open, close.Pos < 0 ? la : close));
		} else if (la.kind != _CLOSETAG && la.kind != _CLOSEINLINETAG && la.kind != _CLOSEASPTAG && !MustStopSync()) {
			Token valueStart = la;
			int end = UnquotedValue();
			attrs.AddAttribute(new IdValueAttribute(id, scanner.Buffer.GetString(valueStart.pos, end), equals, valueStart, htmlScanner.LocationAt(end)));
		} else {
			SynErr(42, 0, _DOUBLEQUOTE);
			attrs.AddAttribute(id);
		}
	}

	/// <summary>
	/// A value in quotes, where code blocks may hold the same quote. Returns the closing quote,
	/// or an unset location when the page ends first.
	/// </summary>
	ILocation LiteralString() {
		Token open = la;
		string[] targets = { open.val, "<%" };
		SetQuotedStringStart(open);
		inQuotedString = true;
		SkipContentUntil(targets);
		Get();
		while (la.kind == _OPENINLINECODETAG) {
			ResetContentSkipping();
			SkipContentUntil(new string[] { "%>" });
			Get();
			ResetContentSkipping();
			if (la.kind == _EOF) break;
			SkipContentUntil(targets);
			Get();
		}
		ResetContentSkipping();
		ILocation close = new Location();
		if (la.kind == open.kind) {
			Get();
			close = t;
		} else {
			SynErr(open.kind, 0, open.kind);
			unclosedValueEnd = la.pos;
		}
		inQuotedString = false;
		return close;
	}

	/// <summary>
	/// A value without quotes runs up to a blank or the end of the tag; a code block may start
	/// it. Returns the position just after it.
	/// </summary>
	int UnquotedValue() {
		if (la.kind == _OPENINLINECODETAG) {
			SkipContentUntil(new string[] { "%>" });
			Get();
			ResetContentSkipping();
			if (la.kind == _CLOSEASPTAG) Get();
			return t.pos + t.val.Length;
		}
		ResetSkippingPositions();
		SkipContentUntil(new string[] { " ", "\t", "\r", "\n", ">", "/>" });
		Get();
		ResetContentSkipping();
		return Math.Max(t.pos + t.val.Length, scanner.LastSkippedPos + 1);
	}

} // end Parser
}
