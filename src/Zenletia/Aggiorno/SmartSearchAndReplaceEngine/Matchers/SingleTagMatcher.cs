using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// Matcher for single tag elements
    /// </summary>
    public abstract class SingleTagMatcher : SingleAstNodeMatcher
    {
        private readonly ISequenceMatcher<BaseHtmlElement> childsMatcher;

        private readonly AttributesMatcher attributesMatcher;

        /// <summary>
        /// Creates a boolean that indicates if the tag element is valid
        /// </summary>
        /// <param name="element"> Base Html Element to be validated</param>
        /// <returns> A boolean that indicates wheter the element is valid </returns>
        protected abstract bool ValidateElement(BaseHtmlElement element);
        
        /// <summary>
        /// Collects the child nodes of a single tag
        /// </summary>
        /// <param name="element">Single Tag</param>
        /// <returns>list of BaseHtmlElements representing the childs</returns>
        protected abstract IList<BaseHtmlElement> GetChildNodes(BaseHtmlElement element);
        /// <summary>
        /// Collects all the attributes data of a single Tag
        /// </summary>
        /// <param name="element">Single Tag</param>
        /// <returns>A list of attributeData containing the information</returns>         
        protected abstract List<AttributeData> CollectAttributesData(BaseHtmlElement element);

        protected SingleTagMatcher(AttributesMatcher attributesMatcher, ISequenceMatcher<BaseHtmlElement> childsMatcher)
        {
            this.childsMatcher = childsMatcher;
            this.attributesMatcher = attributesMatcher;
        }

        public ISequenceMatcher<BaseHtmlElement> ChildsMatcher
        {
            get { return childsMatcher; }
        }

        public AttributesMatcher AttributesMatcher
        {
            get { return attributesMatcher; }
        }

        /// <summary>
        /// Checks run in order: element kind and name, then attributes, then children; the first
        /// failure stops the match.
        /// </summary>
        public override ISingleMatchResult Match(BaseHtmlElement element)
        {
            if (ValidateElement(element))
            {
                var attributesMatchResult = attributesMatcher.Match(CollectAttributesData(element));
                if (attributesMatchResult.Matched)
                {
                    // The child pattern must match starting at the first child, index 0.
                    var childsMatchResult = childsMatcher.Match(GetChildNodes(element), 0);
                    if (childsMatchResult.Matched)
                        return new SingleMatchResult(attributesMatchResult.Bindings.Append(childsMatchResult.Bindings));
                }
            }
            return FailedMatchResult<BaseHtmlElement>.Instance;
        }
    }
}
