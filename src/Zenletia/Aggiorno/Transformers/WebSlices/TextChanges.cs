using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    /// <summary>
    /// Manages the Text Changes resulting from the execution of the 
    /// Web Slices AGGIORNO Transformation.
    /// </summary>
    public static class TextChanges
    {
        private const string defaultHeader = "<span {0}>";
        private const string defaultFooter = "</span>";

        /// <summary>
        /// Inserts the required WebSlices microformats for the .aspx page selected.
        /// </summary>
        /// <param name="aspNetElement">The element in which the microformats will be inserted.</param>
        /// <param name="template">The microformat template that will be inserted.</param>
        /// <returns>A changeset that, if is accepted, will insert the template in the requested place.</returns>
        public static TextChangeSet InsertWebSlice(AspNetElement aspNetElement, MicroformatTemplate template, MessagingManager messagingManager)
        {
            // Starts empty and is replaced by each insertion, so the order of the inserts below is
            // the order the changes are recorded.
            TextChangeSet changeSet = new TextChangeSet(aspNetElement.FileName, aspNetElement.FileName, new List<AbstractTextChange>());
            // Only an HTML element whose position data records an end tag is treated as a block
            // container; anything else, including one without a closing tag, gets an inline span
            // wrapper instead.
            if (aspNetElement.Content[0] is HtmlElement && SimpleAstUtils.PositionDecorationHasEndTagInfo(SimpleAstUtils.GetPositionDecoration(aspNetElement.Content[0])))
            {
                template.CurrentContainerTagType = TagType.BlockTag;
                // Boundaries hold four values: start row and column of the content, then end row
                // and end column.
                int[] boundaries = SimpleAstUtils.GetElementContentListBoundaries(aspNetElement.Content);

                changeSet = InsertWebSliceInformation(aspNetElement, changeSet, template, boundaries, messagingManager);
            } else
            {                
                template.CurrentContainerTagType = TagType.InlineTag;
                int[] boundaries = SimpleAstUtils.GetElementListBoundaries(aspNetElement.Content);
                string attrs = string.Empty;
                // Each attribute is written as key="value" followed by a space, so the string
                // always ends with one trailing space when any attribute exists.
                foreach (KeyValuePair<string, string> entry in template.GetContainerAttributes)
                {
                    attrs += string.Format("{0}=\"{1}\" ", entry.Key, entry.Value);
                }

                // Both inserts use the same position, so the before-content markup is recorded
                // ahead of the span header at that spot.
                changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[0], boundaries[1], template.MicroFormatBeforeContent);
                // Removing the last character drops that trailing space, e.g. id="ws1" class="x"
                // becomes <span id="ws1" class="x">. With no container attributes, attrs is empty
                // and is used as it is.
                changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[0], boundaries[1], string.Format(defaultHeader, attrs.Length > 0 ? attrs.Remove(attrs.Length - 1) : attrs));
                // The end column is advanced by one so the footer lands after the last character
                // of the element rather than before it.
                changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[2], boundaries[3] + 1, defaultFooter);
                changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[2], boundaries[3] + 1, template.MicroFormatAfterContent);
            }
            
            return changeSet;
        }
        
        /// <summary>
        /// Inserts the Web Slices required container for the .aspx page.
        /// </summary>
        /// <param name="aspNetElement">The element in which the microformats will be inserted.</param>
        /// <param name="changeSet">The changeset that will be used o insert the template.</param>
        /// <param name="template">The microformat template that will be inserted.</param>
        /// <param name="boundaries">The boundaries of the element in the file.</param>
        /// <returns>A changeset that, if is accepted, will insert the template in the requested place.</returns>
        private static TextChangeSet InsertWebSliceInformation(AspNetElement aspNetElement, TextChangeSet changeSet, MicroformatTemplate template, int[] boundaries, MessagingManager messagingManager)
        {
            HtmlElement element = (HtmlElement)aspNetElement.Content[0];
            List<AttributePosition> attrPosition = SimpleAstUtils.SearchAndSortAttributesByElement(element, template.GetContainerAttributes.Keys);

            foreach (AttributePosition attrPos in attrPosition)
            {
                // The returned change set is not assigned, so this relies on CreateElement adding
                // to the same change set object it was passed.
                CreateElement(element, changeSet, template, attrPos, messagingManager);
            }

            changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[0], boundaries[1], template.MicroFormatBeforeContent);
            changeSet = SimpleAstSpecificUtils.InsertNewChange(changeSet, boundaries[2], boundaries[3] + 1, template.MicroFormatAfterContent);

            return changeSet;
        }

        /// <summary>
        /// Creates the structure of the tag where the Microformat specific class or id of the Web Slices tag will be
        /// located.
        /// </summary>
        /// <param name="element">The element in which the microformats will be inserted.</param>
        /// <param name="changeSet">The changeset that will be used o insert the template.</param>
        /// <param name="template">The microformat template that will be inserted.</param>
        /// <param name="attributePos">The attribute that will be created.</param>
        /// <returns>A changeset that, if is accepted, will insert the element attribute in the requested place.</returns>
        private static TextChangeSet CreateElement(HtmlElement element, TextChangeSet changeSet, MicroformatTemplate template, AttributePosition attributePos, MessagingManager messagingManager)
        {
            AttributeData attr = SimpleAstUtils.GetAttribute(element, attributePos.Id);

            if (attr != null)
            {
                // For class, the template value is only added when it is not already present; an
                // existing id is left unchanged and reported to the user instead.
                if (attributePos.Id.Equals("class") && !AttributeContains(attr.Value, template.GetContainerAttributes[attributePos.Id]))
                {
                    string space = string.Empty;
                    // The separating space goes after the new value because it is inserted at the
                    // start of the existing value, e.g. "main" becomes "hslice main".
                    if (!attr.Value.Equals(string.Empty))
                        space = " ";

                    changeSet = SimpleAstSpecificUtils.AddAttributeValues(
                        element,
                        changeSet,
                        attributePos.Id,
                        template.GetContainerAttributes[attributePos.Id] + space);
                }
                else if (attributePos.Id.Equals("id"))          // It already has an ID.  Show it.
                {
                    messagingManager.WriteFormattedUserMessage(attributePos.IdLine.Value, attributePos.IdColumn.Value, "WebSliceAttirbuteExists", new string[] { attributePos.Id });
                }

            } else
            {
                // With no existing attribute, a new one is added with the template value.
                changeSet = SimpleAstSpecificUtils.CreateElementAttribute(element, changeSet, attributePos.Id, template.GetContainerAttributes[attributePos.Id]);
            }
           
            return changeSet;
        }

        /// <summary>
        /// Determines if the requested value exists in the specified attribute value list.
        /// </summary>
        /// <param name="attributeValues">The space-separated value list of the specified element.</param>
        /// <param name="value">The value that it's wanted to check for existence.</param>
        /// <returns>True, if the value exists in the list; otherwise false.</returns>
        private static bool AttributeContains(string attributeValues, string value)
        {
            // The space-separated names are compared, so a longer class name holding the value
            // does not count as present.
            return Array.IndexOf(attributeValues.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries), value) >= 0;
        }
    }
}
