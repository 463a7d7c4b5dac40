/*
 * Matches a single HTML element by tag name and gives the base class its child nodes and an
 * attribute list. When the element has an attribute-position decoration, the attributes are
 * returned with their source positions attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class SingleHtmlElementMatcher : SingleTagMatcher
	{
		private readonly string tagName;
		
		public SingleHtmlElementMatcher (string tagName, AttributesMatcher attributesMatcher, ISequenceMatcher<BaseHtmlElement> sequenceMatcher):
						base(attributesMatcher, sequenceMatcher)
		{
			this.tagName = tagName;
		}
		
		public string TagName
		{
			get
			{
				return tagName;
			}
		}
		
		protected override bool ValidateElement (BaseHtmlElement element)
		{
			// The tag is compared ignoring case, so "DIV" matches "div". The casts in the methods
			// below assume an HtmlElement.
			return element is HtmlElement
				   && String.Compare(((HtmlElement)element).Name, tagName, true) == 0;
		}

		protected override IList<Zenletia.Aggiorno.XHtml.BaseHtmlElement> GetChildNodes (Zenletia.Aggiorno.XHtml.BaseHtmlElement element)
		{
			return ((HtmlElement) element).ChildNodes;
		}
		
		
		
		protected override List<AttributeData> CollectAttributesData(BaseHtmlElement element)
		{
			
			// Decorations may be null; in that case it is treated as having no position
			// decoration.
			AttributeInfoDecoration attributeInfo = ((HtmlElement)element).Decorations != null 
														? ((HtmlElement)element).Decorations.GetDecorationOfType<AttributeInfoDecoration>()
														: null;
			List<AttributeData> attributesData = new List<AttributeData>();
			// With a decoration, only attributes that have a position entry are kept, found by Id
			// ignoring case and taking the first hit; the rest are dropped.
			if(attributeInfo != null)
			{
				
				foreach(AttributeData attributeData in ((HtmlElement)element).Attributes)
				{
					IList<AttributePosition> attributesPosition = attributeInfo.AttributePosition;
					
					// busco las posiciones que tengo en el decorador
					SearchResult<AttributePosition> result = attributesPosition.FindFirst(delegate (AttributePosition attributePosition)
					                                                                      {
						return string.Compare(attributeData.Name, attributePosition.Id, true) == 0;
					                                                                      });
					if(result.Found)
					{
						attributesData.Add( new AttributeDataWithPosition(attributeData.Name, attributeData.Value, result.Element));
					}
					
				}
				
				// Unknown attributes are added after known ones, each group in its own list order.
				foreach(AttributeData attributeData in ((HtmlElement)element).UnknownAttributes)
				{
					IList<AttributePosition> attributesPosition = attributeInfo.AttributePosition;
					
					// busco las posiciones que tengo en el decorador
					SearchResult<AttributePosition> result = attributesPosition.FindFirst(delegate (AttributePosition attributePosition)
					                                                                      {
						return string.Compare(attributeData.Name, attributePosition.Id, true) == 0;
					                                                                      });
					if(result.Found)
					{
						attributesData.Add( new AttributeDataWithPosition(attributeData.Name, attributeData.Value, result.Element));
					}
					
				}
			}
			else
			{
				// Without a decoration, the plain AttributeData items are used unchanged, known
				// attributes first.
				attributesData.AddRange(((HtmlElement) element).Attributes);
				attributesData.AddRange(((HtmlElement) element).UnknownAttributes);
			}
				
			
			return attributesData;
		}
	}
}
