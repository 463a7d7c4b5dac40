/*
 * Finds the attributes whose name equals a given name, ignoring case, and passes each value in
 * turn to the subclass's TemplateMatch. The first result that is not the shared failure object is
 * returned; if there is none, that failure object is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// Matches a tag attribute
    /// </summary>
    public abstract class BaseSingleAttributeMatcher : IAttributeMatcher
    {
        private readonly string attributeName;

        /// <summary>
        /// Creates
        /// </summary>
        /// <param name="attributeName">Name of the attribute to match</param>
        protected BaseSingleAttributeMatcher(string attributeName)
        {
            this.attributeName = attributeName;
        }

        public string AttributeName
        {
            get { return attributeName; }
        }

        public ISingleMatchResult Match(IList<AttributeData> attributes)
        {
            var atts = IEnumerableUtils.FindAll(attributes,
                    delegate(AttributeData att)
                    {
                        return string.Compare(att.Name, attributeName, true) == 0;
                    });
            
            // With several attributes of the same name, a later one is tried only when the earlier
            // ones fail. An empty list, or one with no attribute of that name, falls through to
            // the failure result.
            if (atts.Count() > 0)
            {
                foreach (AttributeData attr in atts)
                {
                    var oneMatchResult = TemplateMatch(attr.Value);
                    // Failure is recognised by type alone, so any result that is not a
                    // FailedMatchResult<BaseHtmlElement> is returned as the match.
                    if(!(oneMatchResult is FailedMatchResult<BaseHtmlElement>))
                       return oneMatchResult;
                }
            }
            return FailedMatchResult<BaseHtmlElement>.Instance;
        }
        

        protected abstract ISingleMatchResult TemplateMatch(string s);
    }
}
