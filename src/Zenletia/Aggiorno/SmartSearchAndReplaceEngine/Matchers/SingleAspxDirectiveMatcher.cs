/*
 * Accepts an element whose runtime type is the sample directive's type or derives from it, then
 * hands that directive's attributes to the attributes matcher, whose result is returned as is.
 */
using System;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class SingleAspxDirectiveMatcher : IMatcher<BaseHtmlElement>
	{
		private Type directiveType;
		private AttributesMatcher attributesMatcher;

		public SingleAspxDirectiveMatcher(Directive d, AttributesMatcher attributesMatcher)
		{
			directiveType = d.GetType();
			this.attributesMatcher = attributesMatcher;
		}

		public ISingleMatchResult Match(BaseHtmlElement element)
		{
			// The sample is a Directive, so any element that passes this check can be cast to
			// Directive below.
			if(directiveType.IsAssignableFrom(element.GetType()))
			{
				var storedAttr = MatchingUtilityFunctions.GetAttributeDataFromProperties((Directive)element);
				return attributesMatcher.Match(storedAttr);
			}
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
