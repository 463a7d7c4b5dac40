using System;
using System.Text;

namespace Zenletia.UI.Graphics.Highlight_VB6
{
    /// <summary>
    /// Turns the text of a page (HTML, ASP.NET markup) into RTF with its syntax coloured, line for
    /// line and column for column as in the text, so the change ranges of the navigation can be
    /// highlighted on it.
    /// </summary>
    public static class HtmlHighlighter
    {
        /// <summary>
        /// Colour numbers in the colour table of the header.
        /// </summary>
        private const int TextColor = 1;
        private const int DelimiterColor = 2;
        private const int TagNameColor = 3;
        private const int AttributeNameColor = 4;
        private const int AttributeValueColor = 5;
        private const int CommentColor = 6;
        private const int ServerCodeColor = 7;

        private const string Header = @"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}" +
            @"{\colortbl;\red0\green0\blue0;\red0\green0\blue255;\red128\green0\blue0;\red255\green0\blue0;" +
            @"\red0\green0\blue255;\red0\green128\blue0;\red128\green0\blue128;}" +
            "\r\n" + @"\f0\fs20 ";

        /// <summary>
        /// Returns the coloured RTF document of the text.
        /// </summary>
        public static string GetRtf(string text)
        {
            StringBuilder rtf = new StringBuilder(Header);
            int index = 0;
            while (index < text.Length)
            {
                if (StartsWith(text, index, "<!--"))
                {
                    index = AppendUntil(rtf, text, index, "-->", CommentColor);
                }
                else if (StartsWith(text, index, "<%"))
                {
                    index = AppendUntil(rtf, text, index, "%>", ServerCodeColor);
                }
                else if (text[index] == '<' && index + 1 < text.Length &&
                    (Char.IsLetter(text[index + 1]) || "/!?".IndexOf(text[index + 1]) >= 0))
                {
                    index = AppendTag(rtf, text, index);
                }
                else
                {
                    int end = text.IndexOf('<', index + 1);
                    end = end < 0 ? text.Length : end;
                    Append(rtf, text, index, end, TextColor);
                    index = end;
                }
            }
            rtf.Append("}");
            return rtf.ToString();
        }

        private static bool StartsWith(string text, int index, string value)
        {
            return String.CompareOrdinal(text, index, value, 0, value.Length) == 0;
        }

        /// <summary>
        /// Appends from index to the end of the closing string (or of the text) in one colour.
        /// </summary>
        private static int AppendUntil(StringBuilder rtf, string text, int index, string closing, int color)
        {
            int end = text.IndexOf(closing, index + 2, StringComparison.Ordinal);
            end = end < 0 ? text.Length : end + closing.Length;
            Append(rtf, text, index, end, color);
            return end;
        }

        /// <summary>
        /// Appends a tag: the delimiters, the tag name, then its attribute names and values, up to
        /// the closing '&gt;' or to the next '&lt;' when the tag is not closed.
        /// </summary>
        private static int AppendTag(StringBuilder rtf, string text, int index)
        {
            int nameStart = index + (text[index + 1] == '/' ? 2 : 1);
            Append(rtf, text, index, nameStart, DelimiterColor);
            index = AppendWhile(rtf, text, nameStart, TagNameColor, c => !Char.IsWhiteSpace(c) && "/>=<".IndexOf(c) < 0);
            while (index < text.Length && text[index] != '<')
            {
                char c = text[index];
                if (c == '>')
                {
                    Append(rtf, text, index, index + 1, DelimiterColor);
                    return index + 1;
                }
                else if (c == '"' || c == '\'')
                {
                    int end = text.IndexOf(c, index + 1);
                    end = end < 0 ? text.Length : end + 1;
                    Append(rtf, text, index, end, AttributeValueColor);
                    index = end;
                }
                else if (c == '=' || c == '/')
                {
                    Append(rtf, text, index, index + 1, DelimiterColor);
                    index++;
                    if (c == '=')
                    {
                        index = AppendWhile(rtf, text, index, AttributeValueColor, v => !Char.IsWhiteSpace(v) && "\"'><".IndexOf(v) < 0);
                    }
                }
                else if (Char.IsWhiteSpace(c))
                {
                    index = AppendWhile(rtf, text, index, TextColor, Char.IsWhiteSpace);
                }
                else
                {
                    index = AppendWhile(rtf, text, index, AttributeNameColor, v => !Char.IsWhiteSpace(v) && "=/><\"'".IndexOf(v) < 0);
                }
            }
            return index;
        }

        private static int AppendWhile(StringBuilder rtf, string text, int index, int color, Predicate<char> belongs)
        {
            int end = index;
            while (end < text.Length && belongs(text[end]))
            {
                end++;
            }
            Append(rtf, text, index, end, color);
            return end;
        }

        /// <summary>
        /// Appends text[start..end) in the given colour, escaping what RTF reserves; a line break
        /// becomes a paragraph, so the lines stay those of the text.
        /// </summary>
        private static void Append(StringBuilder rtf, string text, int start, int end, int color)
        {
            if (start >= end)
            {
                return;
            }
            rtf.AppendFormat(@"\cf{0} ", color);
            for (int i = start; i < end; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '\\':
                    case '{':
                    case '}':
                        rtf.Append('\\').Append(c);
                        break;
                    case '\r':
                        break;
                    case '\n':
                        rtf.Append("\\par\r\n");
                        break;
                    case '\t':
                        rtf.Append("\\tab ");
                        break;
                    default:
                        if (c > 127)
                        {
                            rtf.AppendFormat(@"\u{0}?", (short)c);
                        }
                        else
                        {
                            rtf.Append(c);
                        }
                        break;
                }
            }
        }
    }
}
