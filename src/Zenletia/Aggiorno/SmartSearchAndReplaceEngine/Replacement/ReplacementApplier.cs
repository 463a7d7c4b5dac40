/*
 * Produces replacement text by finding every variable in the replacement template and substituting
 * text for it. Each match is cleaned into a lookup name and searched for in the binding set. The
 * bound value then becomes text according to its type: node lists and single nodes are copied
 * verbatim from the original document using their source boundaries, strings are used directly,
 * and attribute lists are serialised again. A variable with no binding is left in the output as
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Replacement
{
	public class ReplacementApplier : IReplacementApplier
	{
		private readonly string originalDocument;
		private readonly string replacementDocumentText;
		
		public ReplacementApplier(string originalDocument, string replacementDocumentText)
		{
			this.originalDocument = originalDocument;
			this.replacementDocumentText = replacementDocumentText;
		}

		public string ApplyChanges(IBindingSet bindings)
		{
			var regex = SearchReplaceVariableUtils.GetVariablesRegex();
			// The evaluator closes over this call's bindings, so one applier can be reused with
			// different binding sets.
			return regex.Replace(replacementDocumentText, ReplaceMatchEvaluatorWithBindings(bindings));
		}

		public static IReplacementApplier Create(string originalDocument, string replacementDocumentText)
		{
			return new ReplacementApplier(originalDocument, replacementDocumentText);
		}

		private string ReplaceWithMatch(Capture m, IBindingSet bindings)
		{
			// For example, "$[items...]" is looked up as "$items".
			var variableName = SearchReplaceVariableUtils.CleanupVariableName(m.Value);
			var result = bindings.Find(variableName);
			if (!result.Found)
			{
				// An unbound variable is written back exactly as it appeared, including any
				// brackets or dots.
				return m.Value;
			}
			return GetReplacementText(result.Element.Value);
		}

		private string GetReplacementText(object value)
		{
			if (value is List<BaseHtmlElement>)
			{
				var listValue = (List<BaseHtmlElement>) value;
				// An empty list produces empty text here because ExtractTextFromBoundaries throws
				// on an empty list.
				if (listValue.Count != 0)
				{
					return ExtractTextFromBoundaries(listValue);
				}
				return string.Empty;
			}
			if (value is string)
			{
				return CleanSpecialValues((string) value);
			}
			if (value is BaseHtmlElement)
			{
				return ExtractTextFromElementBoundaries((BaseHtmlElement) value);
			}
			if (value is List<AttributeData>)
			{
				return String.Join(" ", ((List<AttributeData>) value).ConvertAll(
					(aData) =>
					{
						return CreateResultingAttributeString(aData);
					})
					.ToArray());
			}
            // A value of any other type, including a single AttributeData, ends here.
            throw new NotImplementedException(String.Format("Replacement for {0} could not be generated", value.GetType()));
		}

		private static string CleanSpecialValues(string strValue)
		{
		    // This marker string stands for an absent value and is rendered as nothing.
		    if ("@@@@AISNullValue".Equals(strValue))
		    {
		        return String.Empty;
		    }
		    return strValue;
		}

		/// <summary>
		/// A valueless attribute prints its name alone, and an unnamed one prints only its value in
		/// double quotes. A named attribute prints name=value using the quote kind recorded in its
		/// source position, or double quotes when no kind or an unknown kind is recorded. For
		/// example, name class with value a and kind "simple" gives class='a'.
		/// </summary>
		private static string CreateResultingAttributeString(AttributeData aData)
		{
			string rAttr;
			if (aData.IsNonValuedAttribute())
			{
				rAttr = aData.Name;
			}
			else if (aData.Name.IsNonNamedAttribute())
			{
				rAttr = String.Format(@"{1}{0}{1}", aData.Value, Convert.ToChar(34));
			}
			else if (aData is AttributeDataWithPosition)
			{
				var pos = ((AttributeDataWithPosition) aData).Position;
				switch (pos.QuoteKind)
				{
					case "none":
						rAttr = String.Format("{0}={2}{1}{2}", aData.Name, aData.Value, String.Empty);
						break;
					case "simple":
						rAttr = String.Format("{0}={2}{1}{2}", aData.Name, aData.Value, (char) 39);
						break;
					case "double":
						rAttr = String.Format("{0}={2}{1}{2}", aData.Name, aData.Value, Convert.ToChar(34));
						break;
					default:
						rAttr = String.Format(@"{0}={2}{1}{2}", aData.Name, aData.Value, Convert.ToChar(34));
						break;
				}
			}
			else
			{
				rAttr = String.Format(@"{0}={2}{1}{2}", aData.Name, aData.Value, Convert.ToChar(34));
			}
			return rAttr;
		}

		private string ExtractTextFromElementBoundaries(BaseHtmlElement element)
		{
			// The node is wrapped in a list so it shares the boundary lookup used for node lists,
			// and its text is cut from the original document rather than printed again, which
			// keeps the source formatting.
			var boundaries = SimpleAstUtils.GetElementListBoundaries(new List<BaseHtmlElement> {element});
			return TextExtractionUtilities.ExtractStringFromString(boundaries[1], boundaries[0], boundaries[3],
				boundaries[2], String.Empty, originalDocument);
		}

		private string ExtractTextFromBoundaries(List<BaseHtmlElement> list)
		{
			if (list.Count == 0)
			{
				throw new InvalidOperationException("Empty list is not a valid value");
			}
			int[] boundaries = SimpleAstUtils.GetElementListBoundaries(list);

			return TextExtractionUtilities.ExtractStringFromString(boundaries[1], boundaries[0], boundaries[3],
				boundaries[2], String.Empty, originalDocument);
		}

		private MatchEvaluator ReplaceMatchEvaluatorWithBindings(IBindingSet bindingSet)
		{
			return (m) => ReplaceWithMatch(m, bindingSet);
		}
	}
}
