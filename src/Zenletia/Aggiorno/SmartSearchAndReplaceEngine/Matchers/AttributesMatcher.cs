/*
 * Matches an element's attribute list against an ordered list of single-attribute matchers; all of
 * them must succeed, and their bindings are combined. When the matcher carries a real set name, it
 * also binds the attributes those matchers do not claim under that name.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers {
	public class AttributesMatcher
	{
		private readonly string name;
		
		private readonly IList<IAttributeMatcher> attributesMatcher;
		
		public AttributesMatcher (string name, IList<IAttributeMatcher> attributesMatcher)
		{
			this.name = name;
			this.attributesMatcher = attributesMatcher;
		}
		
		/// <summary>
		/// With a null name and no matchers, this succeeds on any attribute list and binds nothing.
		/// </summary>
		public AttributesMatcher ():this(null, new List<IAttributeMatcher>())
		{
			
		}
		
		/// <summary>
		/// An empty name, which AttributesCompiler produces when no set attribute exists, or a
		/// single-node wildcard name means the leftover attributes are not bound.
		/// </summary>
		private bool IsNamed { 
			get {
				return !string.IsNullOrEmpty (name) && 
					   !SearchReplaceVariableUtils.IsSingleNodeWildcard (name);
			}
		}

		public IList<IAttributeMatcher> AttributeMatchers
		{
			get
			{
				return this.attributesMatcher;
			}
		}

		public String Name { 
			get {
				return name;
			}
		}
		
		public ISingleMatchResult Match (List<AttributeData> attributes)
		{
			ISingleMatchResult subMatchResult = MatchAttributes (this.attributesMatcher, attributes);
			
			if (subMatchResult.Matched && this.IsNamed)
			{
				// With no matchers all attributes are bound; otherwise attributes named by a
				// matcher are left out, compared ignoring case as the matchers find them.
				return new SingleMatchResult (subMatchResult.Bindings.Append (this.GetAttributesToBind (attributes)));
			}
			
			return subMatchResult;
		}
		
		private IBindingSet GetAttributesToBind (List<AttributeData> attributes)
		{
			List<AttributeData> attributesToBind;
			if (attributesMatcher.Count == 0)
			{
				attributesToBind = attributes;
			}
			else
			{
				IDictionary<string, string> attributesToExclude = this.GetAttributesToExclude ();
				attributesToBind = attributes.FindAll(delegate (AttributeData att) { return !attributesToExclude.ContainsKey(att.Name); });	
			}
			
			// The binding is made even when the filtered list is empty.
			return new BindingSet(name, attributesToBind, NullBindingSet.Instance);
		}
		
		private IDictionary<string, string> GetAttributesToExclude ()
		{
			// The dictionary ignores case, so two matchers named for example "ID" and "id" make
			// Add throw.
			IDictionary<string, string> result = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase);
			foreach(IAttributeMatcher matcher in attributesMatcher)
			{
				result.Add(matcher.AttributeName, matcher.AttributeName);
			}
			
			return result;
		}

		private static ISingleMatchResult MatchAttributes (IList<IAttributeMatcher> matchers, List<AttributeData> attributes)
		{
			return MatchAttributesRec (matchers, attributes, 0);
		}

		/// <summary>
		/// Each matcher sees the whole attribute list, not what earlier matchers left over. The
		/// first failure ends the match. Bindings are appended in matcher order, and with zero
		/// matchers the result is an empty success.
		/// </summary>
		private static ISingleMatchResult MatchAttributesRec (IList<IAttributeMatcher> matchers, List<AttributeData> attributes, int i)
		{	
			if (i == matchers.Count)
				return new SingleMatchResult (NullBindingSet.Instance);
			
			IAttributeMatcher matcher = matchers [i];
			
			ISingleMatchResult subMatchResult = matcher.Match (attributes);
			
			if (!subMatchResult.Matched)
				return FailedMatchResult<BaseHtmlElement>.Instance;
			
			ISingleMatchResult remainderMatchResult = MatchAttributesRec (matchers, attributes, i + 1);
			
			if (remainderMatchResult.Matched)
				return new SingleMatchResult (subMatchResult.Bindings.Append (remainderMatchResult.Bindings));

			return FailedMatchResult<BaseHtmlElement>.Instance;
		}
	}
}
