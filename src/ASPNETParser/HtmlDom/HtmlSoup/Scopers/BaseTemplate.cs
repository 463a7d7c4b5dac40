using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    /// <summary>
    /// A data-control template scope given as a path of names, the control first and the template
    /// second (e.g. {"asp:DataList", "HeaderTemplate"}). End tags met inside such a template
    /// cannot close tags opened outside it.
    /// </summary>
    public abstract class BaseTemplate<T> : Template<T> where T : INameable
    {
        public abstract string[] Pattern { get; }

        /// <summary>
        /// Looks from the innermost open tag outward for the pattern's names on consecutive
        /// entries, and returns the index of the entry matching the pattern's last name (the
        /// template itself), or -1 when the stack holds no such path. Names compare ignoring case.
        /// </summary>
        public int match(List<T> stack)
        {
            int last = Pattern.Length - 1;
            for (int i = stack.Count - 1; i >= last; i--)
            {
                bool matched = true;
                for (int j = 0; matched && j <= last; j++)
                {
                    matched = string.Compare(stack[i - last + j].Name, Pattern[j], true) == 0;
                }
                if (matched)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
