/*
 * Matches an attribute only when its value exactly equals a fixed string; the tag name and
 * warnings dictionary are ignored.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    internal class AttValueCond : ICondition
    {
        private readonly string value;

        public AttValueCond(string value)
        {
            this.value = value;
        }

        #region ICondition Members

        public bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            // Ordinal, case-sensitive comparison, so "Left" won't match "left"; two nulls count as
            // equal.
            if (value == attributeValue)
                return true;
            return false;
        }

        #endregion
    }
}
