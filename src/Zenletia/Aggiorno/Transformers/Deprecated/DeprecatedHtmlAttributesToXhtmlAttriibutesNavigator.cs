using System.Collections.Generic;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.TextChanges;



namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    /// <summary>
    /// Visit the ast for determine which elements and/or attributes
    /// uses a deprecated syntax and they should be changed.
    /// </summary>
    /// <remarks>This navigator generate changes in the form "Operation(pointInTheText,value)".</remarks>
    public class DeprecatedHtmlAttributesToXhtmlAttriibutesNavigator : BaseSyntaxFixNavigator
    {
        /// <summary>
        /// The mapper of the attributes.
        /// </summary>
        private HtmlToXhtmlAttributeMapper mapper = new HtmlToXhtmlAttributeMapper();
        /// <summary>
        /// Creates a new navigator.
        /// </summary>
        /// <param name="msgManager">The msg manager to use.</param>
        public DeprecatedHtmlAttributesToXhtmlAttriibutesNavigator(MessagingManager msgManager)
            : base(msgManager)
        {

        }

        /// <summary>
        /// Determines if the attributes of the Html element that is visited need to
        /// be changed into another.
        /// </summary>
        /// <param name="element">The visited element of the ast.</param>
        /// <remarks>Pre-conditions: The positions where the changes will be included
        /// are already calculated. This is needed for this method.</remarks>
        protected override void OnHtmlElement(Zenletia.Aggiorno.SimpleHtml.HtmlElement element)
        {
            //Retrive the attributes mapper: format ⟨HtmlAttributeName,Pair⟨XhtmlAttributeName,xhtmlAttributeValue⟩
            IAttributeMapper mapping = mapper.GetAttributesMapper(element.Name);
            // Elements with no mapper for their name produce no changes.
            if (mapping != null)
            {
                //Change if it is necesary each attribute
                AttributePosition attributeDecoration;
                string attributeValue;
                Pair<string, string> resultOfMapping;
                AttributePosition newAttributePosition;
                foreach (string sourceAtt in mapping.SourceAttributeNames)
                {
                    attributeDecoration = SimpleAstUtils.GetAttributePositionInformation(sourceAtt, element.Decorations);
                    // Attributes absent from the file are skipped, so running the navigator again
                    // on fixed output adds nothing.
                    if (attributeDecoration != null)//Check Idempotence, The attribute to transform is present in the file..
                    {
                        attributeValue = SimpleAstUtils.GetElementAttribute(element, sourceAtt).Value;
                        resultOfMapping = mapping.Map(sourceAtt, attributeValue);
                        if (resultOfMapping != null)
                        {
                            newAttributePosition = SimpleAstUtils.GetAttributePositionInformation(resultOfMapping.First, element.Decorations);
                            // If the replacement attribute already exists, the old one is only
                            // deleted so the element does not get it twice.
                            if (newAttributePosition != null)//Check the new attribute is already present, in that case..
                            {//delete the deprecated one..
                                Changes.Add(SimpleAstUtils.GetDeleteChangeForAttribute(attributeDecoration));
                            }
                            else if (mapping.ValidValue(sourceAtt, attributeValue))//if the attribute value is valid, rename attribute..
                            {
                                // Only the name is replaced: the span runs from the name start to
                                // its last char inclusive, for example a 5 char name at column 10
                                // covers columns 10 to 14.
                                Changes.Add(new ReplaceChange(attributeDecoration.IdLine.Value,attributeDecoration.IdColumn.Value,
                                attributeDecoration.IdLine.Value, attributeDecoration.IdColumn.Value + sourceAtt.Length - 1,
                                resultOfMapping.First));
                            }
                            else//if the attribute value is not valid, rename attribute and replace value..
                            {
                                // An invalid value gets the whole attribute replaced by the new
                                // name with the mapped value in double quotes.
                                Changes.Add(SimpleAstUtils.GetReplaceChangeForAttribute(attributeDecoration,
                                    string.Format("{0}=\"{1}\"",resultOfMapping.First,resultOfMapping.Second)));
                            }
                             
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Runs a fresh navigator over one element and returns its changes; no state is shared
        /// between calls.
        /// </summary>
        public static System.Collections.Generic.IList<Zenletia.Aggiorno.TextChanges.AbstractTextChange> ApplyNavigator(Zenletia.Aggiorno.XHtml.BaseHtmlElement element, Zenletia.Aggiorno.SharedCommon.Logging.MessagingManager messagingManager) { 
            DeprecatedHtmlAttributesToXhtmlAttriibutesNavigator navigator = new DeprecatedHtmlAttributesToXhtmlAttriibutesNavigator(messagingManager);
            navigator.Process(element);
            return navigator.Changes;
        }
    }
}
