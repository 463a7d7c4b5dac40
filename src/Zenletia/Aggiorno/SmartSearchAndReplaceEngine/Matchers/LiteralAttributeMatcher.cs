/*
 * Matches one attribute whose value equals a fixed string, binding nothing; the attribute name
 * goes to the base class.
 */
using System;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers {
	public class LiteralAttributeMatcher : BaseSingleAttributeMatcher
	{
		private readonly string	attributeValue;


		public LiteralAttributeMatcher (string attributeName, string attributeValue):base(attributeName)
		{
			this.attributeValue = attributeValue;
		}
		
		public string AttributeValue
		{
			get
			{
				return this.attributeValue;
			}
		}
		
		
		protected override ISingleMatchResult TemplateMatch (string s)
		{
			// string.Equals compares ordinally and with case, so "Foo" does not match "foo".
			if (s.Equals (this.attributeValue))
				return new SingleMatchResult (NullBindingSet.Instance);
			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
