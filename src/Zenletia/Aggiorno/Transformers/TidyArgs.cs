/*
 * Holds the tidy transformation's options as grid-bindable properties. Each property has a
 * default, a category, a display name, a description and the argument name it is stored under.
 * TidyArgs covers the whole set: every switch is on by default, and special characters become
 * named entities. SelectionTidyArgs exposes only the entity kind.
 */
using System;
using System.ComponentModel;
using Zenletia.Aggiorno.Core.Common.Transformation;

namespace Zenletia.Aggiorno.Transformers
{
	/// <summary>
	/// Arguments class to generate the TidyHtml transformation page
	/// </summary>
    [Serializable]
    [AggiornoRequiredArgument]
	public class TidyArgs : CommonOptions
    {
		/// <summary>
		/// Hidden from the property grid and marked read-only there, so the grid can't turn it off;
		/// only code can set it.
		/// </summary>
		bool addXhtmlDoctype = true;
		[Description("Make sure the page correctly declares its DOCTYPE as XHTML 1.0 Transitional. All modern browsers require a correct DOCTYPE declaration in order to uniformly render a webpage. NOTE: If DOCTYPE had not been correctly declared (or not declared at all), rendering behavior could be affected. THIS OPTION CANNOT BE TOGGLED.")]
        [Category("DOCTYPE compliance")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("AddXhtmlDoctype")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Declare DOCTYPE")]
        public bool AddXhtmlDoctype
        {
            get { return this.addXhtmlDoctype; }
            set { this.addXhtmlDoctype = value; }
        }

		/// <summary>
		/// When true, entities that lack their closing ';' get one appended.
		/// </summary>
		bool fixMalformedEntities = true;
		[Description("Adds the ';' character at the end of ill-formed entities. For example, '&amp' is replaced by '&amp;'.")]
        [Category("HTML Entities")]
        [DisplayName("Fix malformed entities")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixMalformedEntities")]
        public bool FixMalformedEntities
        {
            get { return this.fixMalformedEntities; }
            set { this.fixMalformedEntities = value; }
        }

		/// <summary>
		/// When true, tag names are rewritten in lower case.
		/// </summary>
		bool fixUpCaseTagNames = true;
		[Description("According to the XHTML specification all tag names should be in lower case. ")]
        [Category("Tags and attributes syntax")]
        [DisplayName("Make tags lowercase")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixUpCaseTagNames")]
        public bool FixUpCaseTagNames
        {
            get { return this.fixUpCaseTagNames; }
            set { this.fixUpCaseTagNames = value; }
        }

		/// <summary>
		/// When true, unquoted attribute values are wrapped in quotes.
		/// </summary>
		bool fixNotQuotedAttributes = true;
		[Description("Attribute values should always be surrounded by either single or double quotes. Some browsers bypass this restriction, but these rules are browser dependent")]
        [Category("Tags and attributes syntax")]
        [DisplayName("Make attribute values quoted")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixNotQuotedAttributes")]
        public bool FixNotQuotedAttributes
        {
            get { return this.fixNotQuotedAttributes; }
            set { this.fixNotQuotedAttributes = value; }
        }

		/// <summary>
		/// Chooses whether non-standard characters become named or numerical entities; named is the
		/// default.
		/// </summary>
		SpecialCharacterTidyKinds fixSpecialCharacters = SpecialCharacterTidyKinds.NamedEntities;
		[Description("Non-standard characters such as 'á', 'ñ' or '&' should be defined using entities, and not directly using the underlying encoding. " +
			"You can choose to replace them either by numerical or named entities.")]
        [Category("HTML Entities")]
        [DisplayName("Replace characters with entities")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixSpecialCharacters")]
        public SpecialCharacterTidyKinds FixSpecialCharacters
        {
            get { return this.fixSpecialCharacters; }
            set { this.fixSpecialCharacters = value; }
        }

		/// <summary>
		/// When true, attribute names are rewritten in lower case.
		/// </summary>
		bool fixAttributeNames = true;
		[Description("According to the XHTML specification all attribute names should be in lower case. ")]
        [Category("Tags and attributes syntax")]
        [DisplayName("Make attributes lowercase")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixAttributeNames")]
        public bool FixAttributeNames
        {
            get { return this.fixAttributeNames; }
            set { this.fixAttributeNames = value; }
        }

        /// <summary>
        /// When true, attributes written without a value get one assigned explicitly.
        /// </summary>
        bool fixAttributesWithoutValue = true;
        [Description("When an attribute does not have a value assigned, browsers use some default (potentially non-consistent) value. XHTML requires that this should be assigned explicitly.")]
        [Category("Tags and attributes syntax")]
        [DisplayName("Use default attribute value")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixAttributesWithoutValue")]
        public bool FixAttributesWithoutValue
        {
            get { return this.fixAttributesWithoutValue; }
            set { this.fixAttributesWithoutValue = value; }
        }

        /// <summary>
        /// When true, an attribute repeated within one tag is removed.
        /// </summary>
        bool fixDuplicateAttributes = true;
        [Description("Removes attributes appear more than once in the same tag.")]
        [Category("Tags and attributes syntax")]
        [DisplayName("Remove duplicate attributes")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixDuplicateAttributes")]
        public bool FixDuplicateAttributes
        {
            get { return this.fixDuplicateAttributes; }
            set { this.fixDuplicateAttributes = value; }
        }
    }

    /// <summary>
    /// Narrower option set that keeps only the choice of entity kind.
    /// </summary>
    [Serializable]
    [AggiornoRequiredArgument]
	public class SelectionTidyArgs : CommonOptions
    {
        /// <summary>
        /// Uses the same argument name as TidyArgs.FixSpecialCharacters, so both classes keep the
        /// entity kind under one key, and both default to named entities.
        /// </summary>
        SpecialCharacterTidyKinds fixSpecialCharacters = SpecialCharacterTidyKinds.NamedEntities;
        [Description("Non-standard characters such as 'á', 'ñ' or '&' should be defined using entities, and not directly using the underlying encoding. " +
          "You can choose to replace them either by numerical or named entities.")]
        [Category("HTML Entities")]
        [DisplayName("Entitiy kind")]
        [AggiornoRequiredArgument()]
        [AggiornoArgumentName("FixSpecialCharacters")]
        public SpecialCharacterTidyKinds FixSpecialCharacters
        {
            get { return this.fixSpecialCharacters; }
            set { this.fixSpecialCharacters = value; }
        }
    }
}
