namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    using System.Collections.Generic;

    /// <summary>
    /// Passes when the incoming tag name equals the configured one ignoring case, so "TD" matches
    /// "td". The attribute value and warnings are unused.
    /// </summary>
    class TagCond : ICondition
    {
        public TagCond(string tagName)
        {
            this.tagName = tagName;
        }

        public virtual bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            return string.Compare(this.tagName, tagName, true) == 0;
        }

        private readonly string tagName;
    }
}
