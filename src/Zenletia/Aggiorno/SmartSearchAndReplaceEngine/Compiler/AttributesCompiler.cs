/*
 * Turns a pattern element's attributes into an AttributesMatcher. An attribute whose entire value
 * is a variable becomes a value-binding matcher. A valueless "aggiorno:" attribute that names a
 * variable sets the name of the attribute set. Any other attribute must match its value literally.
 * Variables other than single-node wildcards are registered in the compiler context as bound
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	public class AttributesCompiler 
	{
	
	
		public AttributesMatcher GenerateAttributesMatcher (CompilerContext context, IEnumerable<AttributeData> attributes)
		{
			List<IAttributeMatcher> attributesMatcher = new List<IAttributeMatcher> ();
			string attributeSetName = "";
			foreach (AttributeData currentAttribute in attributes) {
				Regex regex = SearchReplaceVariableUtils.GetVariablesRegex ();
				Match match = regex.Match (currentAttribute.Value);
				
				// The variable match must cover the whole value, so a value that mixes a variable
				// with other text is matched literally.
				if (match.Success &&
				    match.Length == currentAttribute.Value.Length) {
					string attributeValue = SearchReplaceVariableUtils.CleanupVariableName (currentAttribute.Value);
					TryBindVariable (context, attributeValue);
					attributesMatcher.Add (
						new AttributeValueBinderMatcher (
							currentAttribute.Name, attributeValue
							)
						);
				} 
				else if (IsAttributeSBinderVariable (currentAttribute)) {
					// The "aggiorno:" prefix is stripped and "$" is prepended. If several such
					// attributes appear, the last one wins; if none appears, the name stays empty.
					attributeSetName = "$" + SearchReplaceVariableUtils.CleanupVariableName (currentAttribute.Name.Substring ("aggiorno:".Length));
					TryBindVariable (context, attributeSetName);
				}
				else 
				{
					attributesMatcher.Add (
						new LiteralAttributeMatcher (currentAttribute.Name, currentAttribute.Value)
						);
				}
			}
			
			return new AttributesMatcher (attributeSetName, attributesMatcher);
		}
	              
		private static void TryBindVariable (CompilerContext context, string matcherName)
		{
			// Single-node wildcards are matched but never recorded as bound values in the context.
			if (!SearchReplaceVariableUtils.IsSingleNodeWildcard (matcherName)) {
				context.TryToAddBindedValue (matcherName);
			}
		}
		
		private static bool IsAttributeSBinderVariable (AttributeData currentAttribute)
		{
			return currentAttribute.IsNonValuedAttribute () &&
				variableNameRegex.Match (currentAttribute.Name).Success;
		}
	
		
		/// <summary>
		/// After "aggiorno:" this accepts a name followed by three dots, a name that may contain
		/// colons, bare three dots, or "_", ignoring case. For example "aggiorno:rest..." and
		/// "aggiorno:_" both match. The inner String.Format only turns "{{3}}" into "{3}".
		/// </summary>
		private static readonly Regex variableNameRegex = new Regex (
			String.Format (@"^aggiorno:({0})$",
			               String.Format ("([a-z][a-z0-9]*\\.{{3}})|([a-z][a-z0-9:]*)|\\.{{3}}|_")),
			RegexOptions.IgnoreCase);
	}
}
