/*
 * Keeps where an attribute's name, equals sign and value sit in the source and works out the
 * attribute's shape from two flags. Subclasses supply the name, value, length and quoting, and
 * override HasId and HasValue; IsPair, IsJustId and IsJustValue are built only from those two
 * flags.
 */
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    /// <summary>
    /// Common part of the attributes: the source positions of the name, the equals sign and the
    /// value (unset locations until the parser gives them), and the shape of the attribute.
    /// </summary>
    public abstract class AttributeBase : IAttribute
    {
        /// <summary>
        /// Each attribute starts with its own Location objects; a setter can replace one with a
        /// shared object, as IdValueAttribute does with its name attribute's IdLocation.
        /// </summary>
        private ILocation idLocation = new Location();
        private ILocation equalsLocation = new Location();
        private ILocation valueStartLocation = new Location();
        private ILocation valueFinalLocation = new Location();

        public abstract bool IsProperlyQuoted();

        public abstract IAttributeQuoteKind AttributeQuoteKind { get; }

        public abstract string Name { get; }

        public abstract string Value { get; }

        public abstract int Length { get; }

        /// <summary>
        /// Both flags default to false, so an attribute that overrides neither counts as no pair,
        /// not just an id and not just a value.
        /// </summary>
        public virtual bool HasValue
        {
            get { return false; }
        }

        public virtual bool HasId
        {
            get { return false; }
        }

        /// <summary>
        /// For example, IdValueAttribute returns true for both flags, so it is a pair, and IsJustId
        /// and IsJustValue are false for it.
        /// </summary>
        public virtual bool IsPair
        {
            get { return HasId && HasValue; }
        }

        public virtual bool IsJustId
        {
            get { return HasId && !HasValue; }
        }

        public virtual bool IsJustValue
        {
            get { return HasValue && !HasId; }
        }

        public ILocation IdLocation
        {
            get { return idLocation; }
            set { idLocation = value; }
        }

        public ILocation EqualsLocation
        {
            get { return equalsLocation; }
            set { equalsLocation = value; }
        }

        public ILocation ValueStartLocation
        {
            get { return valueStartLocation; }
            set { valueStartLocation = value; }
        }

        public ILocation ValueFinalLocation
        {
            get { return valueFinalLocation; }
            set { valueFinalLocation = value; }
        }
    }
}
