/*
 * Shared base for transformations that insert one missing attribute into a tag. A derived class
 * supplies AttributeName and a static Detect that passes its own node test to the protected
 * Detect. At transform time SetParameters fills the instance field attributeValue,
 * CreateTextChange builds an insert after the tag name using the PositionDecoration, and
 * AddDocumentPositionDecorationToChangeSet copies the element's OriginalPositionDecoration onto
 * the change set. SetParameters must run before CreateTextChange, because the inserted text is
 * built from attributeValue.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SpecialNodes;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	public abstract class BaseAddMissingRequiredAttributeAdapter : BaseAstTextChangeTransformation
	{
		/// <summary>
		/// The value stays on the instance between calls, so an element that supplies none reuses
		/// whatever the last SetParameters call stored. It starts as null.
		/// </summary>
		private string attributeValue;

		protected abstract string AttributeName { get; }

		/// <summary>
		/// Registers the read code of the XHtml, decoration, special-node and simple-HTML
		/// representations so their element types can be read.
		/// </summary>
		protected override void InitializeSerializers()
		{
			XHtml.ReadCodeReg.RegisterElements();
			Decorations.ReadCodeReg.RegisterElements();
			SpecialNodes.ReadCodeReg.RegisterElements();
			SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements();
		}

		private void SetParameters(IContext context)
		{
			// Only a key named attributeValue is read, matching the argument name declared on the
			// Args classes.
			if (context.GenAttributes.ContainsKey("attributeValue"))
				attributeValue = GetAttributeValue(context.GenAttributes["attributeValue"]);
		}

		/// <summary>
		/// Derived classes override this to map the raw argument to attribute text. The default
		/// relies on ToString, so an int 5 becomes "5".
		/// </summary>
		protected virtual string GetAttributeValue(object value)
		{
			return value.ToString();
		}

		protected override TextChangeSet PerformTransformation(AspNetElement aspNetElement, IContext context)
		{
			SetParameters(aspNetElement, context);
			HtmlElement htmlElement = (HtmlElement)aspNetElement.Content[0];
			TextChangeSet result = CreateTextChange(htmlElement.Name, string.Empty, AttributeName, GetPositionDecoration(htmlElement.Decorations));
			AddDocumentPositionDecorationToChangeSet(aspNetElement, result);
			result.FilePath = aspNetElement.FileName;
			return result;
		}

		protected void SetParameters(BaseHtmlElement aspNetElement, IContext context)
		{
			SetParameters(context);
			if (aspNetElement.Decs == null || aspNetElement.Decs.Dec == null) return;
			// The context value is read first, and a TransformationParametersDecoration on the
			// element then overrides it. An element without decorations keeps the context value.
			SearchResult<Dec> searchResult = IEnumerableUtils.FindFirst(aspNetElement.Decs.Dec, d => d is TransformationParametersDecoration);
			if (searchResult.Found)
			{
				TransformationParametersDecoration transformationParametersDecoration = (TransformationParametersDecoration)searchResult.Element;
				if (transformationParametersDecoration.Parameters.ContainsKey("attributeValue"))
					attributeValue = GetAttributeValue(transformationParametersDecoration.Parameters["attributeValue"]);
			}
		}

		protected void AddDocumentPositionDecorationToChangeSet(BaseHtmlElement aspNetElement, TextChangeSet result)
		{
			// Nothing is added when the element has no OriginalPositionDecoration. Otherwise the
			// decoration found on the element is added to the change set, and its Decs holder is
			// created when missing.
			OriginalPositionDecoration originalPositionDecoration = GetOriginalPositionDecoration(aspNetElement);
			if (originalPositionDecoration != null)
			{
				if (result.Decorations == null) result.Decorations = new Zenletia.Aggiorno.XHtml.Decs();
				result.Decorations.Dec.Add(originalPositionDecoration);
			}
		}

		private static OriginalPositionDecoration GetOriginalPositionDecoration(BaseHtmlElement aspNetElement)
		{
			if (aspNetElement.Decs != null && aspNetElement.Decs.Dec != null)
			{
				Decs decs = aspNetElement.Decs;
				SearchResult<Dec> searchResult = IEnumerableUtils.FindFirst(decs.Dec, d => d is OriginalPositionDecoration);
				if (searchResult.Found)
				{
					return (OriginalPositionDecoration)searchResult.Element;
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		protected TextChangeSet CreateTextChange(string name, string prefix, string attributeName, PositionDecoration position)
		{
			TextChangeSet result = new TextChangeSet();
			InsertChange insertChange = new InsertChange();
			insertChange.Line = position.InitialStartRow;
			// The insert lands after the tag name. For img at InitialStartCol 4 the column is 4 +
			// 3 + 0 + 1 = 8. For asp:Image with prefix ":asp" it is 4 + 5 + 4 + 1 = 14.
			insertChange.Column = position.InitialStartCol + name.Length + prefix.Length + 1;
			// The value is escaped, so a double quote inside it does not end the attribute early.
			insertChange.Content = string.Format(" {0}=\"{1}\"", attributeName, attributeValue.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
			result.Changes.Add(insertChange);

			return result;
		}

		protected PositionDecoration GetPositionDecoration(IList<Dec> decorations)
		{
			PositionDecoration result = null;
			if (decorations != null)
			{
				SearchResult<Dec> searchResult = IEnumerableUtils.FindFirst(decorations, decoration => decoration is PositionDecoration);
				if (searchResult.Found)
					result = (PositionDecoration)searchResult.Element;
			}
			// An element with no PositionDecoration gives no place to insert, so the
			// transformation stops with InvalidOperationException.
			if (result == null)
				throw new InvalidOperationException("Alternate text transformation requires position decorations");
			return result;
		}

		protected delegate bool DetectSmellDelegate(XmlNode node);

		protected static bool Detect(XmlNode[] nodes, DetectSmellDelegate detectSmell)
		{
			bool isPattern = false;

			// Only a selection of exactly one node is tested. An empty array or several nodes
			// always give false.
			if (nodes.Length == 1)
			{
				isPattern = detectSmell(nodes[0]);
			}
			return isPattern;
		}
	}
}
