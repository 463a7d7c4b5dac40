/*
 * Tests a stack of nameable items against a fixed, ordered set of ASP.NET template patterns. It
 * returns the splice index from the first template that matches, or -1 when none does.
 */
using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlSoup.Scopers
{
    public static class ScopeMatchUtilities<T> where T : INameable
    {

        public static int Match(List<T> stack)
        {
            // Builds a new template list on every call, so the order in ConstructTemplates alone
            // decides which match wins.
            return Match(ConstructTemplates(), stack);
        }

        public static int Match(List<Template<T>> Templates, List<T> stack)
        {
            foreach (Template<T> currTemplate in Templates)
            {
                // Templates are tried in list order and the first result other than -1 is
                // returned, so an earlier template shadows any later one that would also match; an
                // empty list yields -1.
                int SpliceIndex = currTemplate.match(stack);

                if (SpliceIndex != -1)
                {
                    return SpliceIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sixteen templates, grouped by control: header, item and footer for DataList, Repeater,
        /// TemplateField and TemplateColumn, and also edit item for FormView.
        /// </summary>
        public static List<Template<T>> ConstructTemplates()
        {
            return new List<Template<T>>() {
            new DataListHeaderTemplate<T>                       (),
            new DataListItemTemplate<T>                         (),
            new DataListFooterTemplate<T>                       (),
            new RepeaterHeaderTemplate<T>                       (),
            new RepeaterItemTemplate<T>                         (),
            new RepeaterFooterTemplate<T>                       (),
            new FormViewHeaderTemplate<T>                       (),
            new FormViewItemTemplate<T>                         (),
            new FormViewEditItemTemplate<T>                     (),
            new FormViewFooterTemplate<T>                       (),
            new TemplateFieldHeaderTemplate<T>                  (),
            new TemplateFieldItemTemplate<T>                    (),
            new TemplateFieldFooterTemplate<T>                  (),
            new TemplateColumnHeaderTemplate<T>                 (),
            new TemplateColumnItemTemplate<T>                   (),
            new TemplateColumnFooterTemplate<T>                 (),};
        }
    }
}
