/*
 * Visitor that prunes the start tag of each visited tag block down to the attributes named prefix,
 * name and kind, then lets the base visitor continue into the block.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup
{
    using System;
    using System.Collections.Generic;
    using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
    using ASPNETParser.HtmlDom.HtmlStructure;

    public class HtmlXmlAttributesWriterVisitor : HtmlVisitor
    {
        private List<String> attributes = new List<String>();

        public HtmlXmlAttributesWriterVisitor()
        {
            attributes.Add("prefix");
            attributes.Add("name");
            attributes.Add("kind");
        }

        public override void Visit(TagBlock bl)
        {
            AttributesValidation(bl.StartTag);
            base.Visit(bl);            
        }

        #region [Reglas de Validación]

        private void AttributesValidation(ASPNETParser.HtmlDom.HtmlStructure.Tag tag)
        {
            IAttribute[] arrayAttr = new IAttribute[tag.Attributes.Count];

            // The attributes are copied to an array first, so the loop below can remove entries
            // from the live collection without its indices shifting under it.
            tag.Attributes.CopyTo(arrayAttr);

            if (arrayAttr == null)
            {
                return;
            }

            for (int i = 0; i < arrayAttr.Length; i++)
            {
                // The check is an exact, case-sensitive List.Contains, so an attribute named Name
                // is removed.
                if (!attributes.Contains(arrayAttr[i].Name))
                {
                    tag.Attributes.RemoveAt(tag.Attributes.FindIndex(arrayAttr[i].Name));
                }
            }
        }

        #endregion 
    }
}
