/*
 * Matches an ASP.NET control whose name and prefix both equal the given ones, ignoring case. The
 * base class's Match calls ValidateElement first, then runs the attributes matcher over the
 * attribute data collected here, then runs the child sequence matcher over the control's content
 * from position 0. The casts in the later overrides rely on validation having passed.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    public class SingleAspControlElementMatcher : SingleTagMatcher
    {
        private readonly String controlName;
        private readonly String controlPrefix;

        public SingleAspControlElementMatcher
        (
            string controlName,
            string controlPrefix,
            AttributesMatcher attributesMatcher,
            ISequenceMatcher<BaseHtmlElement> childsMatcher
        ) 
            : base(attributesMatcher, childsMatcher)
        {            
            this.controlName = controlName;
            this.controlPrefix = controlPrefix;
     
        }

        public string ControlName
        {
            get { return controlName; }
        }

        public string ControlPrefix
        {
            get { return controlPrefix; }
        }

        protected override bool ValidateElement(BaseHtmlElement element)
        {
            // Name and prefix must both match. A pattern for prefix asp and name Label accepts
            // ASP:label but rejects asp:TextBox.
            return element is AspNetControl &&
                    string.Compare((element as AspNetControl).Name, this.controlName, true) == 0 &&
                    string.Compare((element as AspNetControl).Prefix, this.controlPrefix, true) == 0;
        }

        protected override IList<BaseHtmlElement> GetChildNodes(BaseHtmlElement element)
        {
            // The cast is unguarded, so this is only valid for an element that ValidateElement has
            // accepted.
            return (element as AspNetControl).Content;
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

            if (attDecoration == null)
            {
                // Without the decoration, the plain name/value pairs are returned unchanged.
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
