/*
 * Declares a generic pattern that is matched against a stack held as a list and gives back an
 * integer.
 */
using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public interface Template<T>
	{
        int match(List<T> stack);
	}
}
