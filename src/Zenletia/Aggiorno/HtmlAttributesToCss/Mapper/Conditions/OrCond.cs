namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    using System.Collections.Generic;

    /// <summary>
    /// Passes when any inner condition passes. An empty list of conditions yields false.
    /// </summary>
    class OrCond : BaseCompoundCond
    {
        public OrCond(IEnumerable<ICondition> conditions)
            : base(conditions)
        {
        }

        public override bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            bool result = false;
            foreach (ICondition cond in InnerConditions)
            {
                // The assignment keeps the latest inner result. Evaluation stops at the first
                // true, so the conditions after it are never applied and add no warnings.
                if (result = cond.Apply(tagName, attributeValue, warnings))
                {
                    break;
                }
            }

            return result;
        }
    }
}
