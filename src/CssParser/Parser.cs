/*
 * Turns the scanner's tokens into XML through one grammar method per rule, each writing its
 * elements as it consumes tokens, so elements nest in call order. Writer has to be set before
 * Parse is called. Decisions are made on the lookahead token la; PeekNext supplies a second token
 * only where one token cannot decide, namely attribute operators and signed numbers.
 */
using System.Xml;

namespace CssParser
{
	/// <summary>
	/// Recursive descent parser for CSS 2.1 stylesheets. It writes the stylesheet to Writer as
	/// "urn:ais.css" XML (root "css"; import, media, page and ruleset children) in the shape the
	/// Zenletia.Aggiorno.CSS readers take back. Inline ASP code inside a declaration block becomes a
	/// declaration whose property is "@@@AISInlineCodeCSSDeclaration". Unknown at-rules, "&lt;!--",
	/// "--&gt;" and inline code between rules are skipped. Any other fault throws FatalError.
	/// </summary>
	public class Parser
	{
		/// <summary>
		/// Written as the property ident of each declaration built from an ASPCODE token inside a
		/// declaration block.
		/// </summary>
		public const string InlineCodeDeclarationName = "@@@AISInlineCodeCSSDeclaration";

		/// <summary>
		/// Must be set before Parse; Parse flushes it but does not close it.
		/// </summary>
		public XmlWriter Writer;

		private readonly Scanner scanner;
		/// <summary>
		/// Each grammar method starts with la on its first token and returns with la on the first
		/// token it did not consume.
		/// </summary>
		private Token la;      // lookahead token
		/// <summary>
		/// Set only by PeekNext; Get takes it before scanning again, so a peeked token is never
		/// lost.
		/// </summary>
		private Token next;    // token after the lookahead, once asked for

		public Parser(Scanner scanner)
		{
			this.scanner = scanner;
		}

		#region Token helpers

		private void Get()
		{
			if (next != null)
			{
				la = next;
				next = null;
			}
			else
			{
				la = scanner.Scan();
			}
		}

		/// <summary>
		/// Calling this twice without a Get in between returns the same token, because next stays
		/// set until Get moves it into la.
		/// </summary>
		private Token PeekNext()
		{
			if (next == null)
			{
				next = scanner.Scan();
			}
			return next;
		}

		private bool IsDelim(string c)
		{
			return la.kind == Token.DELIM && la.val == c;
		}

		private void SkipS()
		{
			while (la.kind == Token.S)
			{
				Get();
			}
		}

		/// <summary>
		/// Returns the exception instead of throwing it, so each caller writes throw itself.
		/// </summary>
		private FatalError Error(string expected)
		{
			string found = la.kind == Token.EOF ? "end of text" : "\"" + la.val + "\"";
			return new FatalError(string.Format("-- line {0} col {1}: {2} expected, {3} found", la.line, la.col, expected, found));
		}

		private void ExpectDelim(string c)
		{
			if (!IsDelim(c))
			{
				throw Error("\"" + c + "\"");
			}
			Get();
		}

		private string ExpectIdent()
		{
			if (la.kind != Token.IDENT)
			{
				throw Error("identifier");
			}
			string val = la.val;
			Get();
			return val;
		}

		private void StartElement(string name)
		{
			Writer.WriteStartElement(name, Globals.CSS_NS);
		}

		private void EndElement()
		{
			Writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// stylesheet : [ CHARSET_SYM STRING ';' ]? [ import | media | page | ruleset ]*
		/// </summary>
		public void Parse()
		{
			// Loads the first token, since every method reads la.
			Get();
			StartElement("css");
			// @charset is honoured only as the very first token and matched ignoring case; a later
			// one reaches AtRule's default branch and is skipped.
			if (la.kind == Token.ATKEYWORD && string.Compare(la.val, "charset", true) == 0)
			{
				Get();
				SkipS();
				if (la.kind != Token.STRING)
				{
					throw Error("charset string");
				}
				// Written straight after the root start tag, before any child, because XmlWriter
				// takes attributes only before content.
				Writer.WriteAttributeString("charset_string", la.val);
				Get();
				SkipS();
				ExpectDelim(";");
			}

			while (true)
			{
				// Whitespace, "<!--", "-->" and inline code between rules are dropped without
				// output.
				if (la.kind == Token.S || la.kind == Token.CDO || la.kind == Token.CDC || la.kind == Token.ASPCODE)
				{
					Get();
				}
				else if (la.kind == Token.EOF)
				{
					break;
				}
				else if (la.kind == Token.ATKEYWORD)
				{
					AtRule();
				}
				else
				{
					// Any other token has to start a selector; a stray "}" here makes
					// SimpleSelector throw "selector expected".
					Ruleset();
				}
			}
			EndElement();
			Writer.Flush();
		}

		private void AtRule()
		{
			// The name is compared without an "@", as the charset check also does, and ignoring
			// case.
			switch (la.val.ToLowerInvariant())
			{
				case "import":
					Import();
					break;
				case "media":
					Media();
					break;
				case "page":
					Page();
					break;
				default:
					SkipAtRule();
					break;
			}
		}

		/// <summary>
		/// Skips an at-rule this grammar does not know: up to its ';' or past its block.
		/// </summary>
		private void SkipAtRule()
		{
			// Consumes the at-keyword itself.
			Get();
			int depth = 0;
			while (true)
			{
				if (la.kind == Token.EOF)
				{
					throw Error("end of at-rule");
				}
				// depth counts open braces, so a ";" inside a block does not end the rule. For
				// "@font-face { a: b; }", "{" raises depth to 1, the ";" is passed over, and the
				// "}" brings depth back to 0 and ends the skip.
				if (depth == 0 && IsDelim(";"))
				{
					Get();
					return;
				}
				if (IsDelim("{"))
				{
					depth++;
				}
				else if (IsDelim("}"))
				{
					depth--;
					if (depth == 0)
					{
						Get();
						return;
					}
				}
				Get();
			}
		}

		/// <summary>
		/// import : IMPORT_SYM S* [STRING|URI] S* [ medium [ ',' S* medium]* ]? ';' S*
		/// </summary>
		private void Import()
		{
			Get();
			SkipS();
			StartElement("import");
			if (la.kind == Token.STRING)
			{
				Writer.WriteAttributeString("import_string", la.val);
				Writer.WriteAttributeString("import_string_type", "string");
			}
			else if (la.kind == Token.URI)
			{
				Writer.WriteAttributeString("import_string", la.val);
				Writer.WriteAttributeString("import_string_type", "uri");
			}
			else
			{
				throw Error("string or url()");
			}
			// The medium list is read only when an identifier follows the string or url().
			Get();
			SkipS();
			if (la.kind == Token.IDENT)
			{
				MediumList();
			}
			// The import element is closed before the ";" is checked, so the element is complete
			// even when the ";" is missing and an error is thrown.
			EndElement();
			ExpectDelim(";");
		}

		private void MediumList()
		{
			Medium();
			// Medium skips trailing spaces, so this check sees the comma directly.
			while (IsDelim(","))
			{
				Get();
				SkipS();
				Medium();
			}
		}

		private void Medium()
		{
			StartElement("medium");
			Writer.WriteAttributeString("ident", ExpectIdent());
			EndElement();
			SkipS();
		}

		/// <summary>
		/// media : MEDIA_SYM S* medium [ ',' S* medium ]* '{' S* ruleset* '}' S*
		/// </summary>
		private void Media()
		{
			Get();
			SkipS();
			StartElement("media");
			StartElement("mediae");
			MediumList();
			// Closes mediae; the two EndElement calls at the end close rulesets and then media.
			EndElement();
			ExpectDelim("{");
			StartElement("rulesets");
			while (true)
			{
				if (la.kind == Token.S || la.kind == Token.CDO || la.kind == Token.CDC || la.kind == Token.ASPCODE)
				{
					Get();
				}
				else if (IsDelim("}"))
				{
					Get();
					break;
				}
				else if (la.kind == Token.EOF)
				{
					// An unclosed @media block is an error rather than being closed silently.
					throw Error("\"}\"");
				}
				else
				{
					Ruleset();
				}
			}
			EndElement();
			EndElement();
		}

		/// <summary>
		/// page : PAGE_SYM S* pseudo_page? S* '{' S* declaration? [ ';' S* declaration? ]* '}' S*
		/// </summary>
		private void Page()
		{
			Get();
			SkipS();
			StartElement("page");
			if (IsDelim(":"))
			{
				Get();
				StartElement("pseudo_page");
				Writer.WriteAttributeString("ident", ExpectIdent());
				EndElement();
				SkipS();
			}
			// DeclarationBlock writes its declaration elements directly inside page, while Ruleset
			// wraps them in a declarations element.
			DeclarationBlock();
			EndElement();
		}

		/// <summary>
		/// ruleset : selector [ ',' S* selector ]* '{' S* declaration? [ ';' S* declaration? ]* '}' S*
		/// </summary>
		private void Ruleset()
		{
			StartElement("ruleset");
			StartElement("selectors");
			Selector();
			while (IsDelim(","))
			{
				Get();
				SkipS();
				Selector();
			}
			EndElement();
			StartElement("declarations");
			DeclarationBlock();
			EndElement();
			EndElement();
		}

		/// <summary>
		/// selector : simple_selector [ combinator simple_selector ]* ; the combinator is written on
		/// the simple selector that follows it.
		/// </summary>
		private void Selector()
		{
			StartElement("selector");
			SimpleSelector(null);
			while (true)
			{
				// Whitespace is recorded before it is skipped, because whitespace alone is the
				// descendant combinator: "a b" gives " ", while "a > b" gives ">" with the spaces
				// around it dropped.
				bool hadSpace = la.kind == Token.S;
				SkipS();
				if (IsDelim("{") || IsDelim(","))
				{
					break;
				}
				string combinator;
				if (IsDelim(">") || IsDelim("+") || IsDelim("~"))
				{
					combinator = la.val;
					Get();
					SkipS();
				}
				else if (hadSpace)
				{
					combinator = " ";
				}
				else
				{
					// Reached when a selector part is followed, with no space, by a token that is
					// neither a combinator nor "{" or ",", for example "a)".
					throw Error("combinator, \",\" or \"{\"");
				}
				SimpleSelector(combinator);
			}
			EndElement();
		}

		/// <summary>
		/// simple_selector : element_name [ HASH | class | attrib | pseudo ]* | [ HASH | class | attrib | pseudo ]+ ;
		/// each part is written as its own simple_selector_content.
		/// </summary>
		private void SimpleSelector(string combinator)
		{
			StartElement("simple_selector");
			if (combinator != null)
			{
				Writer.WriteAttributeString("combinator", combinator);
			}
			int parts = 0;
			// An element name or the universal "*" is allowed only as the first part.
			if (la.kind == Token.IDENT || IsDelim("*"))
			{
				StartElement("simple_selector_content");
				Writer.WriteAttributeString("element_name", la.val);
				EndElement();
				Get();
				parts++;
			}
			while (true)
			{
				if (la.kind == Token.HASH)
				{
					StartElement("simple_selector_content");
					// An id is written under the same element_name attribute as a tag name, with
					// la.val as the scanner gives it.
					Writer.WriteAttributeString("element_name", la.val);
					EndElement();
					Get();
				}
				else if (IsDelim("."))
				{
					Get();
					StartElement("simple_selector_content");
					StartElement("class");
					Writer.WriteAttributeString("ident", ExpectIdent());
					EndElement();
					EndElement();
				}
				else if (IsDelim("["))
				{
					StartElement("simple_selector_content");
					Attrib();
					EndElement();
				}
				else if (IsDelim(":"))
				{
					StartElement("simple_selector_content");
					Pseudo();
					EndElement();
				}
				else
				{
					break;
				}
				parts++;
			}
			// parts counts the element name and each following part, so zero means no selector
			// token was present at all.
			if (parts == 0)
			{
				throw Error("selector");
			}
			EndElement();
		}

		/// <summary>
		/// attrib : '[' S* IDENT S* [ [ '=' | INCLUDES | DASHMATCH | '^=' | '$=' | '*=' ] S* [ IDENT | STRING ] S* ]? ']'
		/// </summary>
		private void Attrib()
		{
			Get();
			SkipS();
			StartElement("attrib");
			Writer.WriteAttributeString("ident", ExpectIdent());
			SkipS();
			// attrib_extended is always written and stays empty when there is no operator.
			StartElement("attrib_extended");
			string command = null;
			string commandType = null;
			if (IsDelim("="))
			{
				command = "=";
				commandType = "equals";
			}
			else if (la.kind == Token.INCLUDES)
			{
				command = "~=";
				commandType = "includes";
			}
			else if (la.kind == Token.DASHMATCH)
			{
				command = "|=";
				commandType = "dashmatch";
			}
			else if ((IsDelim("^") || IsDelim("$") || IsDelim("*")) && PeekNext().kind == Token.DELIM && PeekNext().val == "=")
			{
				command = la.val + "=";
				commandType = la.val == "^" ? "prefixmatch" : la.val == "$" ? "suffixmatch" : "substringmatch";
				// Consumes the first character; the Get below consumes the "=" here, or the single
				// token of "=", "~=" or "|=".
				Get();
			}
			if (command != null)
			{
				Get();
				SkipS();
				Writer.WriteAttributeString("command", command);
				Writer.WriteAttributeString("command-type", commandType);
				if (la.kind == Token.IDENT)
				{
					Writer.WriteAttributeString("value", la.val);
					Writer.WriteAttributeString("value-type", "ident");
				}
				else if (la.kind == Token.STRING)
				{
					Writer.WriteAttributeString("value", la.val);
					Writer.WriteAttributeString("value-type", "string");
				}
				else
				{
					throw Error("identifier or string");
				}
				Get();
				SkipS();
			}
			EndElement();
			EndElement();
			ExpectDelim("]");
		}

		/// <summary>
		/// pseudo : ':' ':'? [ IDENT | FUNCTION S* [IDENT S*]? ')' ] ; the function's argument is kept
		/// as written.
		/// </summary>
		private void Pseudo()
		{
			Get();
			// The second colon of "::before" is dropped, so it is written the same as ":before".
			if (IsDelim(":"))
			{
				Get();
			}
			StartElement("pseudo");
			if (la.kind == Token.IDENT)
			{
				StartElement("pseudo_name");
				Writer.WriteAttributeString("ident", la.val);
				EndElement();
				Get();
			}
			else if (la.kind == Token.FUNCTION)
			{
				StartElement("pseudo_function");
				Writer.WriteAttributeString("ident", la.val);
				Get();
				System.Text.StringBuilder argument = new System.Text.StringBuilder();
				while (!IsDelim(")"))
				{
					// Stopping at "{" keeps an unclosed argument from swallowing the declaration
					// block.
					if (la.kind == Token.EOF || IsDelim("{"))
					{
						throw Error("\")\"");
					}
					// A DIMENSION token adds its number and its unit; Trim removes whitespace only
					// at the ends of the joined text.
					argument.Append(la.kind == Token.DIMENSION ? la.val + la.unit : la.val);
					Get();
				}
				Get();
				Writer.WriteAttributeString("function_string", argument.ToString().Trim());
				EndElement();
			}
			else
			{
				throw Error("pseudo-class name");
			}
			EndElement();
		}

		/// <summary>
		/// '{' S* declaration? [ ';' S* declaration? ]* '}' S*
		/// </summary>
		private void DeclarationBlock()
		{
			ExpectDelim("{");
			while (true)
			{
				// Empty declarations such as ";;" are skipped. After a declaration, la must be ";"
				// or "}", and the next pass of the loop consumes it.
				SkipS();
				if (IsDelim("}"))
				{
					Get();
					break;
				}
				if (IsDelim(";"))
				{
					Get();
					continue;
				}
				if (la.kind == Token.ASPCODE)
				{
					// Inline code needs no ";" after it, because the loop goes straight on.
					InlineCodeDeclaration();
					continue;
				}
				Declaration();
				if (!IsDelim(";") && !IsDelim("}"))
				{
					throw Error("\";\" or \"}\"");
				}
			}
		}

		private void InlineCodeDeclaration()
		{
			StartElement("declaration");
			StartElement("property");
			Writer.WriteAttributeString("ident", InlineCodeDeclarationName);
			EndElement();
			StartElement("expr");
			StringTerm(null, "aspcode", la.val);
			EndElement();
			EndElement();
			// Advances only after writing, since StringTerm does not consume tokens.
			Get();
		}

		/// <summary>
		/// declaration : property ':' S* expr prio?
		/// </summary>
		private void Declaration()
		{
			StartElement("declaration");
			StartElement("property");
			Writer.WriteAttributeString("ident", ExpectIdent());
			EndElement();
			SkipS();
			ExpectDelim(":");
			SkipS();
			StartElement("expr");
			Expr();
			EndElement();
			if (la.kind == Token.IMPORTANT_SYM)
			{
				StartElement("prio");
				Writer.WriteAttributeString("important_sym", la.val);
				EndElement();
				Get();
				SkipS();
			}
			EndElement();
		}

		/// <summary>
		/// expr : term [ operator? term ]* ; operator : '/' S* | ',' S*
		/// </summary>
		private void Expr()
		{
			// The first term has no operator, and later terms carry "/" or "," when one precedes
			// them. Space-separated terms, as in "1px solid red", get no operator. The loop ends
			// at the first token that cannot start a term, such as ";", "}", ")" or the important
			// symbol.
			Term(null);
			while (true)
			{
				string op = null;
				if (IsDelim("/") || IsDelim(","))
				{
					op = la.val;
					Get();
					SkipS();
				}
				else if (!StartsTerm())
				{
					break;
				}
				Term(op);
			}
		}

		private bool StartsTerm()
		{
			switch (la.kind)
			{
				case Token.NUMBER:
				case Token.PERCENTAGE:
				case Token.DIMENSION:
				case Token.STRING:
				case Token.IDENT:
				case Token.URI:
				case Token.HASH:
				case Token.FUNCTION:
				case Token.ASPCODE:
					return true;
				case Token.DELIM:
					// A "-" or "+" starts a term only when a number follows it, which needs the
					// peeked token: "-1px" qualifies.
					return (la.val == "-" || la.val == "+") && IsNumeric(PeekNext());
			}
			return false;
		}

		private static bool IsNumeric(Token t)
		{
			return t.kind == Token.NUMBER || t.kind == Token.PERCENTAGE || t.kind == Token.DIMENSION;
		}

		/// <summary>
		/// term : unary_operator? [ NUMBER | PERCENTAGE | DIMENSION ] S* | STRING S* | IDENT S* | URI S*
		///      | hexcolor | function | inline code
		/// </summary>
		private void Term(string op)
		{
			string unary = null;
			// The sign is written as unary_operator on the numeric term: "-2em" gives unary "-",
			// with the value and unit "em" from the next token.
			if ((IsDelim("-") || IsDelim("+")) && IsNumeric(PeekNext()))
			{
				unary = la.val;
				Get();
			}
			switch (la.kind)
			{
				case Token.NUMBER:
				case Token.PERCENTAGE:
				case Token.DIMENSION:
					StartElement("term");
					if (op != null)
					{
						Writer.WriteAttributeString("operator", op);
					}
					StartElement("term_numeric_type");
					if (unary != null)
					{
						Writer.WriteAttributeString("unary_operator", unary);
					}
					Writer.WriteAttributeString("term_numeric_type", NumericType(la));
					Writer.WriteAttributeString("term_numeric_value", la.val);
					if (la.unit != null)
					{
						// The unit is written only when the token carries one.
						Writer.WriteAttributeString("term_numeric_unit", la.unit);
					}
					EndElement();
					EndElement();
					break;
				case Token.STRING:
					StringTerm(op, "string", la.val);
					break;
				case Token.IDENT:
					StringTerm(op, "ident", la.val);
					break;
				case Token.URI:
					// la.val is wrapped back in url( ) for the stored value.
					StringTerm(op, "uri", "url(" + la.val + ")");
					break;
				case Token.ASPCODE:
					StringTerm(op, "aspcode", la.val);
					break;
				case Token.HASH:
					StartElement("term");
					if (op != null)
					{
						Writer.WriteAttributeString("operator", op);
					}
					StartElement("hexcolor");
					Writer.WriteAttributeString("hash", la.val);
					EndElement();
					EndElement();
					break;
				case Token.FUNCTION:
					StartElement("term");
					if (op != null)
					{
						Writer.WriteAttributeString("operator", op);
					}
					StartElement("function");
					Writer.WriteAttributeString("function_string", la.val);
					Get();
					SkipS();
					StartElement("expr");
					// The function's arguments are parsed as a nested expression, which leaves la
					// on the ")" that the shared Get below consumes.
					Expr();
					EndElement();
					if (!IsDelim(")"))
					{
						throw Error("\")\"");
					}
					EndElement();
					EndElement();
					break;
				default:
					throw Error("value");
			}
			// Each case leaves la on the term's last token; this shared Get and SkipS move past
			// it.
			Get();
			SkipS();
		}

		private void StringTerm(string op, string type, string value)
		{
			StartElement("term");
			if (op != null)
			{
				Writer.WriteAttributeString("operator", op);
			}
			StartElement("term_string_type");
			Writer.WriteAttributeString("term_string_type", type);
			Writer.WriteAttributeString("term_string_value", value);
			EndElement();
			EndElement();
		}

		private static string NumericType(Token t)
		{
			if (t.kind == Token.NUMBER)
			{
				return "number";
			}
			if (t.kind == Token.PERCENTAGE)
			{
				return "percentage";
			}
			// The unit is read only for DIMENSION tokens and compared ignoring case: "12PX" gives
			// "length".
			switch (t.unit.ToLowerInvariant())
			{
				case "px": case "cm": case "mm": case "in": case "pt": case "pc":
					return "length";
				case "em":
					return "ems";
				case "ex":
					return "exs";
				case "deg": case "rad": case "grad":
					return "angle";
				case "ms": case "s":
					return "time";
				case "hz": case "khz":
					return "freq";
			}
			// Any unit not listed, such as "fr", is classed as a plain dimension.
			return "dimension";
		}
	}
}
