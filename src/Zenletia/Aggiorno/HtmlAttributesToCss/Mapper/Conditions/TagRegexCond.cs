namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Passes when the pattern is found anywhere in the tag name, case-sensitively. It is
    /// unanchored unless the pattern uses ^ and $, so "d" matches both "td" and "div".
    /// </summary>
    class TagRegexCond : ICondition
    {
        public TagRegexCond(string value)
        {
            regex = new Regex(value);
        }

        public bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            return regex.Match(tagName).Success;
        }

        private readonly Regex regex;
    }
}
