/*
 * Turns parser error codes and free-form messages into lines on errorStream and tallies errors in
 * count. SynErr looks up a fixed message for each numeric syntax code, SemErr passes its text
 * through, and both add one to count. The Warning overloads write the same way but leave count
 * untouched, so count reflects errors only. Overloads taking a line and column go through
 * errMsgFormat, while the single-string ones write the text as is.
 */
namespace ASPNETParser.HtmlDom
{
using System;
using System.IO;
using ParserCommon;


public class Errors {
	/// <summary>
	/// Incremented by SynErr and both SemErr overloads, never by Warning; nothing here resets it to
	/// zero.
	/// </summary>
	public int count = 0;                 // number of errors detected
	public TextWriter errorStream = Console.Out;     // error messages go to this stream
	public string errMsgFormat = "-- line {0} col {1}: {2}"; // 0=line, 1=column, 2=text

	public void SynErr (int line, int col, int n) {
		string s;
		switch (n) {
			case 0: s = "EOF expected"; break;
			case 1: s = "SINGLEQUOTE expected"; break;
			case 2: s = "DOUBLEQUOTE expected"; break;
			case 3: s = "ANYTOKEN expected"; break;
			case 4: s = "ID expected"; break;
			case 5: s = "CHARNAME expected"; break;
			case 6: s = "CHARNUMBER expected"; break;
			case 7: s = "COLOR expected"; break;
			case 8: s = "NUMBERSEQUENCE expected"; break;
			case 9: s = "OPENTAG expected"; break;
			case 10: s = "OPENCLOSINGTAG expected"; break;
			case 11: s = "CLOSETAG expected"; break;
			case 12: s = "CLOSEINLINETAG expected"; break;
			case 13: s = "OPENASPDIRECTIVETAG expected"; break;
			case 14: s = "OPENINLINECODETAG expected"; break;
			case 15: s = "CLOSEASPTAG expected"; break;
			case 16: s = "OPENPHPINLINECODETAG expected"; break;
			case 17: s = "CLOSEPHPTAG expected"; break;
			case 18: s = "SCRIPTTAGNAME expected"; break;
			case 19: s = "OPENIECONDBLOCK expected"; break;
			case 20: s = "CLOSEIECONDBLOCK expected"; break;
			case 21: s = "\"<script\" expected"; break;
			case 22: s = "\"<!doctype\" expected"; break;
			case 23: s = "\"(\" expected"; break;
			case 24: s = "\")\" expected"; break;
			case 25: s = "\"=\" expected"; break;
			case 26: s = "\"=/\" expected"; break;
			case 27: s = "\"\\\\\" expected"; break;
			case 28: s = "??? expected"; break;
			case 29: s = "invalid LiteralString"; break;
			case 30: s = "this symbol not expected in DocContent"; break;
			case 31: s = "invalid DocContent"; break;
			case 32: s = "invalid ScriptBlock"; break;
			case 33: s = "this symbol not expected in Tag"; break;
			case 34: s = "this symbol not expected in Tag"; break;
			case 35: s = "invalid Tag"; break;
			case 36: s = "this symbol not expected in Tag"; break;
			case 37: s = "invalid Tag"; break;
			case 38: s = "this symbol not expected in Tag"; break;
			case 39: s = "invalid Tag"; break;
			case 40: s = "this symbol not expected in Parameters"; break;
			case 41: s = "this symbol not expected in Parameters"; break;
			case 42: s = "invalid Parameter"; break;
			case 43: s = "invalid Parameter"; break;

			// Codes outside 0 to 43 still produce a line, such as "error 50" for n = 50, and still
			// raise count.
			default: s = "error " + n; break;
		}
		errorStream.WriteLine(errMsgFormat, line, col, s);
		count++;
	}
	

	public void SemErr (int line, int col, string s) {	
		errorStream.WriteLine(errMsgFormat, line, col, s);
		count++;
	}
	
	/// <summary>
	/// Writes the message bare, without the line and column prefix that errMsgFormat would add.
	/// </summary>
	public void SemErr (string s) {
		errorStream.WriteLine(s);
		count++;
	}
	
	public void Warning (int line, int col, string s) {	
		errorStream.WriteLine(errMsgFormat, line, col, s);
	}
	
	public void Warning(string s) {
		errorStream.WriteLine(s);
	}
} // Errors
} // namespace
