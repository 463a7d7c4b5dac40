/*
 * Base for conditions built from other conditions. It stores the inner sequence as given and
 * leaves it to each subclass's Apply to decide how the inner results combine.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    using System.Collections.Generic;

    abstract class BaseCompoundCond : ICondition
    {
        protected BaseCompoundCond(IEnumerable<ICondition> innerConditions)
        {
            this.innerConditions = innerConditions;
        }

        protected IEnumerable<ICondition> InnerConditions
        {
            get { return innerConditions; }
        }

        public abstract bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings);

        private readonly IEnumerable<ICondition> innerConditions;
    }
}
