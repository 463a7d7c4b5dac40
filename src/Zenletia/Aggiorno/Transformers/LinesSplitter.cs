/*
 * Breaks a flat run of parsed HTML and ASP.NET nodes into LineInfo lines. It splits at br
 * elements, or at changes of source row when the selection holds no br. Split scans the whole
 * selection for a br first, so the selection is enumerated twice. In both modes one shared
 * enumerator is walked recursively: each call gathers one line starting at the enumerator's
 * current element and recurses while elements remain, so the element that ended one line starts
 * the next. In row mode, literal text is first cut at its newlines into trimmed pieces, each with
 * its own row and columns, so grouping by start row sees every text line separately.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers
{
	public class LinesSplitter
	{
		/// <summary>
		/// Captures each LF or CRLF; SplitStringNonDestructive cuts content at these.
		/// </summary>
		private readonly Regex newLineFinder = new Regex("(\\r?\\n)");

		/// <summary>
		/// An empty selection has no br, takes the row path and returns an empty list.
		/// </summary>
		public List<LineInfo> Split(IEnumerable<BaseHtmlElement> selection)
		{
			if (ContainsBr(selection))
			{
				return SplitByBr(selection);
			}
			{
				return SplitByLineBreak(selection);
			}
		}

		private List<LineInfo> SplitByLineBreak(IEnumerable<BaseHtmlElement> selection)
		{
			IEnumerable<BaseHtmlElement> filteredSelection = FilterSelection(selection);
			List<LineInfo> partialResult = new List<LineInfo>();
			// The enumerator is driven by hand so that the recursive helper keeps advancing the
			// same one across lines.
			IEnumerator<BaseHtmlElement> enumerator = filteredSelection.GetEnumerator();
			if (enumerator.MoveNext())
			{
				SplittingByLineBreak(enumerator, partialResult);
			}
			enumerator.Dispose();
			return partialResult;
		}

		private static void SplittingByLineBreak(IEnumerator<BaseHtmlElement> selection, ICollection<LineInfo> partialResults)
		{
			bool moveNext = true;
			List<BaseHtmlElement> lineNodes = new List<BaseHtmlElement>();
			string leadingSpaces = GetLeadingSpaces(selection);
			// The first element of the line fixes its row; the loop below takes elements while
			// their InitialStartRow equals it.
			int line = SimpleAstUtils.GetPositionDecoration(selection.Current).InitialStartRow;
			int currentLine;

			// The update step moves on and then reads the new element's row. The first element on
			// another row stays as Current for the next call, which is why that call does not call
			// MoveNext first. Only neighbouring elements are grouped: rows 1, 2, 1 give three
			// lines.
			for (currentLine = line;
				 moveNext &&
					line == currentLine;
				 moveNext = selection.MoveNext(), currentLine = SimpleAstUtils.GetPositionDecoration(selection.Current).InitialStartRow)
			{
				lineNodes.Add(selection.Current);
			}

			// In row mode a line break is not a node, so each line gets an empty separator list.
			LineInfo lineInfo = new LineInfo(lineNodes, leadingSpaces, new List<BaseHtmlElement>() { });

			partialResults.Add(lineInfo);
			if (moveNext)
			{
				SplittingByLineBreak(selection, partialResults);
			}
		}

		/// <summary>
		/// Cuts content at each line break and drops the breaks and any empty pieces. The line
		/// count still advances for them, so each piece keeps its 1-based line within content.
		/// Example: "ab\n\ncd" gives ("ab", 1) and ("cd", 3).
		/// </summary>
		private Pair<string, int>[] SplitStringNonDestructive(string content)
		{
			List<Pair<string, int>> substrings = new List<Pair<string, int>>();

			Match match = newLineFinder.Match(content);
			int lastStart = 0;
			int currentLine = 1;
			while (match.Success)
			{
				if (match.Index > lastStart)
				{
					substrings.Add(new Pair<string, int>(content.Substring(lastStart, match.Index - lastStart), currentLine));
				}
				currentLine++;
				lastStart = match.Index + match.Length;
				match = match.NextMatch();
			}

			// This is the text after the last break, or the whole string when there is no break.
			if (lastStart < content.Length)
			{
				substrings.Add(new Pair<string, int>(content.Substring(lastStart), currentLine));
			}

			return substrings.ToArray();
		}

		/// <summary>
		/// Lazily replaces each text node with its per-line pieces; all other elements pass through
		/// unchanged.
		/// </summary>
		private IEnumerable<BaseHtmlElement> FilterSelection(IEnumerable<BaseHtmlElement> selection)
		{
			foreach (BaseHtmlElement e in selection)
			{
				if (e is LiteralTextNode)
				{
					foreach (LiteralTextNode htmlElement in SplitTextNode((LiteralTextNode)e))
					{
						yield return htmlElement;
					}
				}
				else
				{
					yield return e;
				}
			}
		}

		private IEnumerable<LiteralTextNode> SplitTextNode(LiteralTextNode node)
		{
			PositionDecoration dec = SimpleAstUtils.GetPositionDecoration(node);
			Pair<string, int>[] lines = SplitStringNonDestructive(node.Content);

			foreach (Pair<string, int> contentAndLine in lines)
			{
				string content = contentAndLine.First;
				int line = contentAndLine.Second;
				string trimmedContent = content.TrimStart('\t', ' ');
				int initialCol = 0;
				if (trimmedContent.Length != content.Length)
				{
					// This is a column, so the +1 points one past the trimmed tabs and spaces.
					// Example: "  cd" gives 3.
					initialCol = (content.Length - trimmedContent.Length) + 1;
				}
				// A piece made only of tabs and spaces yields no node. The rows of later pieces
				// are unaffected, because each piece carries its own line number.
				if (trimmedContent.Equals(string.Empty))
				{
					continue;
				}
				LiteralTextNode newNode = new LiteralTextNode(trimmedContent);
				newNode.Decs = new Decs();
				newNode.Decs.Dec = new List<Dec>();
				// Only the first piece starts from the node's start column, moved past its trimmed
				// tabs and spaces. Later pieces start on new rows, so their columns count from
				// zero. Example: a node at row 10, col 5 holding "ab\n  cd" gives "ab" at row 10,
				// cols 5..6, and "cd" at row 11, cols 3..4.
				PositionDecoration pd = SimpleAstUtils.CreateInlineTagPositionDecoration(dec.InitialStartRow + line - 1, line == 1 ? (dec.InitialStartCol + content.Length - trimmedContent.Length) : initialCol,
																						 dec.InitialStartRow + line - 1, line == 1 ? (dec.InitialStartCol + content.Length - 1) : content.Length);
				newNode.Decs.Dec.Add(pd);
				yield return newNode;
			}
		}

		/// <summary>
		/// Br mode: a line is a run of inline-valid elements followed by the run of br elements
		/// that ends it.
		/// </summary>
		private static List<LineInfo> SplitByBr(IEnumerable<BaseHtmlElement> selection)
		{
			List<LineInfo> partialResult = new List<LineInfo>();
			IEnumerator<BaseHtmlElement> enumerator = selection.GetEnumerator();
			if (enumerator.MoveNext())
			{
				SplittingByBr(enumerator, partialResult);
			}

			return partialResult;
		}

		private static void SplittingByBr(IEnumerator<BaseHtmlElement> selection, ICollection<LineInfo> partialResults)
		{
			bool moveNext = true;
			List<BaseHtmlElement> lineNodes = new List<BaseHtmlElement>();
			string leadingSpaces = GetLeadingSpaces(selection);
			for (; moveNext && IsValidInsideTextLine(selection.Current); moveNext = selection.MoveNext())
			{
				lineNodes.Add(selection.Current);
			}

			// An element that is neither inline-valid nor br ends the whole split here: this
			// partial line and everything after it are not added.
			if (moveNext && !IsBr(selection.Current))
			{
				return;
			}

			List<BaseHtmlElement> lineSeparators = new List<BaseHtmlElement>();
			// Consecutive br elements all become separators of the same line. Example: a, br, br,
			// b gives [a] with two separators, then [b] with none.
			for (; moveNext && IsBr(selection.Current); moveNext = selection.MoveNext())
			{
				lineSeparators.Add(selection.Current);
			}

			LineInfo lineInfo = new LineInfo(lineNodes, leadingSpaces, lineSeparators);
			if (lineInfo.LineNodes.Count > 0 || lineInfo.LineSeparators.Count > 0)
				partialResults.Add(lineInfo);
			if (moveNext)
			{
				SplittingByBr(selection, partialResults);
			}
		}

		/// <summary>
		/// string.Equals is case-sensitive, so only an element named exactly "br" counts as a
		/// separator.
		/// </summary>
		private static bool IsBr(BaseHtmlElement baseHtmlElement)
		{
			return baseHtmlElement is HtmlElement && ((HtmlElement)baseHtmlElement).Name.Equals("br");
		}

		/// <summary>
		/// Reads only the current element; anything other than literal text gives an empty string.
		/// </summary>
		private static string GetLeadingSpaces(IEnumerator<BaseHtmlElement> selection)
		{
			string leadingSpaces = String.Empty;
			if (selection.Current is LiteralTextNode)
			{
				string lineText = ((LiteralTextNode)selection.Current).Content;
				// This captures the run of &nbsp; entities, with any whitespace or newlines after
				// each, at the start of the text. Text without &nbsp; yields an empty string.
				Regex spacesRegex = new Regex(@"^(?<spaces>(?:&nbsp;(?:(?:\r?\n)|\s)*)*)(.*)$", RegexOptions.Multiline);
				Match spacesMatch = spacesRegex.Match(lineText);
				if (spacesMatch.Success)
				{
					leadingSpaces = spacesMatch.Groups["spaces"].Value;
				}
			}
			return leadingSpaces;
		}

		private static bool ContainsBr(IEnumerable<BaseHtmlElement> selection)
		{
			foreach (var element in selection)
			{
				if (IsBr(element))
					return true;
			}
			return false;
		}

		/// <summary>
		/// An HtmlElement counts only when its name is in the inline list, matched exactly and
		/// case-sensitively. The listed non-element node kinds always count.
		/// </summary>
		private static bool IsValidInsideTextLine(BaseHtmlElement e)
		{
			List<string> validHtmlElements = GetValidHtmlElements();
			if (e is HtmlElement)
			{
				return validHtmlElements.Contains(((HtmlElement)e).Name);
			}
			return e is AspNetControl || e is Comment || e is LiteralTextNode || e is Spaces || e is UnknownTag || e is AspNetInlineCodeBlock;
		}

		/// <summary>
		/// A new list is built on every call.
		/// </summary>
		private static List<string> GetValidHtmlElements()
		{
			return new List<string> { "b", "i", "strong", "small", "strike", "basefont",
                 "font", "s", "u", "big", "tt", "sup", "sub", "q", "a", "acronym", "abbr",
                "cite", "var", "kbd", "samp", "code", "dfn", "em", "span", "img" };
		}
	}
}
