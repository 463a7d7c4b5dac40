/*
 * Joins CSS attributes, using each one's ToString text, into a single declaration string. Inline
 * style puts ";" between items on one line. Otherwise each ";" is followed by a newline. No
 * separator is added after the last item.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Styles
{
    using System.Collections.Generic;
    using System.Text;

    public static class CssAttributesUtils
    {
        public static string PrintCssAttributes(bool inlineStyle, MapResult result)
        {
            return PrintCssAttributes(inlineStyle, result.CssAttributes);
        }

        public static string PrintCssAttributes(bool inlineStyle, IEnumerable<CssAttribute> atts)
        {
            StringBuilder builder = new StringBuilder();
            using (IEnumerator<CssAttribute> enumerator = atts.GetEnumerator())
            {
                // Appending the first item before the loop puts separators only between items. So
                // a, b, c inline gives "a;b;c", and an empty sequence gives "".
                if (enumerator.MoveNext())
                {
                    builder.Append(enumerator.Current);
                    while (enumerator.MoveNext())
                    {
                        if (inlineStyle)
                        {
                            builder.Append(";");
                        }
                        else
                        {
                            // AppendLine adds Environment.NewLine after the semicolon, so each
                            // following declaration starts on its own line.
                            builder.AppendLine(";");
                        }
                        builder.Append(enumerator.Current);
                    }
                }
            }
           
            return builder.ToString();
        }
    }

}
