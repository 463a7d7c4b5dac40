/*
 * Adds an AttributePosition to attribute name and value data; the position is set at construction
 * and can be replaced later through the setter.
 */
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Decorations;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    public class AttributeDataWithPosition : AttributeData
    {
        private AttributePosition position;

        public AttributeDataWithPosition(string name, string value, AttributePosition position):base(name, value)
        {
            this.position = position;
        }

        #region Accessors
        public AttributePosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        #endregion
    }
}
