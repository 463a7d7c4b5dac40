/*
 * Matches a named attribute whatever its value and binds that value to a variable, unless the
 * variable name counts as a single-node wildcard. The base class chooses which attribute values
 * are tried.
 */
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// Represents a matcher for a attribute value binding
    /// </summary>
    public class AttributeValueBinderMatcher : BaseSingleAttributeMatcher 
    {
        private readonly string variableName;

        public AttributeValueBinderMatcher(string attributeName, string variableName)
            : base(attributeName)
        {
            this.variableName = variableName;
        }

        public string VariableName
        {
            get { return variableName; }
        }

        protected override ISingleMatchResult TemplateMatch(string s)
        {
            // Matching never fails here. A wildcard name yields the empty binding set; otherwise
            // the result holds one binding from the variable to the attribute value, so variable x
            // with value "btn" gives x = "btn".
            var bindings = SearchReplaceVariableUtils.IsSingleNodeWildcard(variableName) ?                           
                           NullBindingSet.Instance :
                           new BindingSet(variableName, s, NullBindingSet.Instance);

            return new SingleMatchResult(bindings);
        }
    }
}
