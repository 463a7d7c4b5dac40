/*
 * Matches an unknown tag whose name equals the given one, ignoring case. It supplies the tag's
 * child elements and attribute data, which the base class's Match feeds to the child sequence
 * matcher and the attributes matcher once ValidateElement has accepted the element. Attribute data
 * carries positions when the element has an attribute-info decoration.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// This matcher match the unknown html elements
    /// </summary>
    public class SingleUnknownElementMatcher : SingleTagMatcher
    {
        private readonly string unknownTagName;

        public SingleUnknownElementMatcher
        (
            string unknownTagName,
            AttributesMatcher attributesMatcher,
            ISequenceMatcher<BaseHtmlElement>sequenceMatcher
        ) : base(attributesMatcher,sequenceMatcher)
        {            
            this.unknownTagName = unknownTagName;
        }

        public string UnknownTagName
        {
            get { return unknownTagName; }
        }

        protected override bool ValidateElement(BaseHtmlElement element)
        {
            // Only UnknownTag elements qualify. A pattern name of foo accepts a tag named FOO and
            // rejects one named bar.
            return element is UnknownTag &&
                    string.Compare((element as UnknownTag).Name, unknownTagName, true) == 0;
        }

        protected override IList<BaseHtmlElement> GetChildNodes(BaseHtmlElement element)
        {
            // The cast is unguarded, so this is only valid for an element that ValidateElement has
            // accepted.
            return (element as UnknownTag).BaseHtmlElement;
        }

        protected override List<AttributeData> CollectAttributesData(BaseHtmlElement element)
        {
            // Position data comes from an AttributeInfoDecoration among the element's decorations,
            // if one is present.
            var attDecoration = (element.Decs != null) ?
                                element.Decs.Dec.GetDecorationOfType<AttributeInfoDecoration>() :
                                null;

            var attrs = new List<AttributeData>();

            // Only the element's unknown attributes are read. With none, the list is empty.
            var datas =
                (element.UnknownAttributes != null) ?
                new List<AttributeData>(
                    element.UnknownAttributes.UnknownAttribute.Map<AttributeData, UnknownAttribute>(
                        delegate(UnknownAttribute unknownAttribute)
                        {
                            return new AttributeData(unknownAttribute.Name, unknownAttribute.Value);
                        })
                    ) :
                    new List<AttributeData>();
            //NOTE: if the unknown tag is inside a strict tag . I dont have position data, so
            // I'll return the original data collection
            if (attDecoration == null)
            {
                return datas;
            }
            else
            {
                // Each attribute is paired with the first position entry whose Id equals its name,
                // ignoring case. An attribute with no such entry is left out, so the returned list
                // can be shorter than the element's attributes.
                foreach (AttributeData data in datas)
                {
                    SearchResult<AttributePosition> result =
                        attDecoration.AttributePosition.FindFirst
                        (
                            delegate(AttributePosition attributePosition)
                            {
                                return string.Compare(data.Name, attributePosition.Id, true) == 0;
                            }
                        );
                    if (result.Found)
                    {
                        attrs.Add(new AttributeDataWithPosition(data.Name, data.Value, result.Element));
                    }
                }
            }
            return attrs;
        }
    }
}
