/*
 * Logical AND over its inner conditions, evaluated in order and stopping at the first false, so
 * later conditions add no warnings; an empty list yields true.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    class AndCond : BaseCompoundCond
    {
        public AndCond(IEnumerable<ICondition> conditions)
            : base(conditions)
        {
        }

        public override bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            var result = true;
            var enumerator = this.InnerConditions.GetEnumerator();
            while (result && enumerator.MoveNext())
            {
                result = enumerator.Current.Apply(tagName, attributeValue, warnings);
            }
            return result;

        }
    }

}
