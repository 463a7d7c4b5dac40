using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    /// <summary>
    /// Provides useful methods to perform changes in the actual given AST Elements.
    /// </summary>
    public static class SimpleAstSpecificUtils
    {
        /// <summary>
        /// Adds the provided value to an attribute, inserting it into the AST.
        /// </summary>
        /// <param name="element">The element which has the attribute that will be changed.</param>
        /// <param name="changeSet">The changeset that will be manipulated</param>
        /// <param name="attrName">The name of the attribute that will be changed.</param>
        /// <param name="value">The value that will be inserted as the attribute's value.</param>
        /// <returns>A changeset that, when accepted, will add the given value to the attribute.</returns>
        public static TextChangeSet AddAttributeValues(HtmlElement element, TextChangeSet changeSet, string attrName, string value)
        {
            AttributePosition positionInfo = SimpleAstUtils.GetAttributePositionInformation(attrName, element.Decorations);

            int col = ((int)positionInfo.ValueStartColumn);
            // When the value is quoted, the insert point moves one column past the opening quote
            // so the text goes inside the quotes.
            if (!positionInfo.QuoteKind.Equals("none"))
            {
                col = col + 1;
            }

            changeSet = SimpleAstSpecificUtils.InsertNewChange(
                changeSet, 
                (int)positionInfo.ValueStartLine,
                col, 
                value);

            return changeSet;
        }

        /// <summary>
        /// Creates a new attribute for a given element.
        /// </summary>
        /// <param name="element">The element in which the attribute will be created.</param>
        /// <param name="changeSet">The changeset that will be manipulated</param>
        /// <param name="attrName">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>A changeset that, when accepted, will create a new attribute for the specified element.</returns>
        public static TextChangeSet CreateElementAttribute(HtmlElement element, TextChangeSet changeSet, string attrName, string value)
        {
            PositionDecoration positionInfo = SimpleAstUtils.GetPositionDecoration(element);

            // With no position data for the element, nothing is inserted and the change set comes
            // back unchanged.
            if (positionInfo != null)
            {
                changeSet = SimpleAstSpecificUtils.InsertNewChange(
                    changeSet,
                    positionInfo.InitialEndRow,
                    positionInfo.InitialEndCol,
                    string.Format(" {0}=\"{1}\"", attrName, value));
            }

            return changeSet;
        }
        
        /// <summary>
        /// Adds an insert change to the given change set and returns that same instance for
        /// chaining.
        /// </summary>
        public static TextChangeSet InsertNewChange(TextChangeSet changeSet, int row, int col, string text)
        {
            changeSet.Changes.Add(TextChangesFactory.CreateInsertChange(row, col, text));

            return changeSet;
        }
    }
}
