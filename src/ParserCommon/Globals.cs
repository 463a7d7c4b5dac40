using Zenletia.Aggiorno.Core.Common.Utils;
using System.Collections.Generic;

namespace ParserCommon
{
    public class Globals
    {
        public const string ASP_NS = "urn:asp.ais";
        public const string XHTML_NS = "urn:xhtml.ais";
        public const string DECORATION_NS = "urn:deco.ais";
		public const string SPECIAL_NS = "urn:special.ais";


        /// <summary>
        /// Static field initializers run before this body, so NS_DICTIONARY and the tag-name fields
        /// already hold values here even though they are declared below. Dictionary.Add throws on a
        /// repeated key, so every tag name may be registered once only, under one namespace.
        /// </summary>
        static Globals()
        {
            NS_DICTIONARY.Add(DECORATIONS_TAG, XHTML_NS);
            NS_DICTIONARY.Add(POSITION_DECORATION_TAG, XHTML_NS);
            NS_DICTIONARY.Add(SPACES_TAG, XHTML_NS);
            NS_DICTIONARY.Add(UNKNOWNTAG_TAG, XHTML_NS);
            NS_DICTIONARY.Add(UNKNOWN_ATTRIBUTES_TAG, XHTML_NS);
            NS_DICTIONARY.Add(UNKNOWN_ATTRIBUTE_TAG, XHTML_NS);
            NS_DICTIONARY.Add(LITERAL_TEXT_NODE_TAG, XHTML_NS);
            NS_DICTIONARY.Add(COMMENT_TAG, XHTML_NS);

            NS_DICTIONARY.Add(ATTRIBUTE_INFO_DECORATION_TAG, DECORATION_NS);
            NS_DICTIONARY.Add(ATTRIBUTE_POSITION_TAG, DECORATION_NS);
            NS_DICTIONARY.Add(ORIGINAL_POSITION_DECORATION_TAG, DECORATION_NS);
            NS_DICTIONARY.Add(ORIGINAL_NAME_DECO_TAG, DECORATION_NS);
            NS_DICTIONARY.Add(NON_CLOSED_TAG_DECORATION_TAG, DECORATION_NS);
            NS_DICTIONARY.Add(ILLEGAL_INLINE_CLOSED_TAG_DECORATION_TAG, DECORATION_NS);
			NS_DICTIONARY.Add(ATTRIBUTE_MALFORMATION_TAG, DECORATION_NS);

			NS_DICTIONARY.Add(NON_OPENED_TAG_TAG, SPECIAL_NS);

			NS_DICTIONARY.Add(ASPNET_INLINE_CODE_ELEMENT_TAG, ASP_NS);

			// Only REMOVED_POS_DECO is registered; GEN_REMOVED_POS_DECO has no namespace entry.
			NS_DICTIONARY.Add(REMOVED_POS_DECO, DECORATION_NS);
        }
        /// <summary>
        /// Keys are exact, case-sensitive tag names as written in the constants below.
        /// </summary>
        public static Dictionary<string, string> NS_DICTIONARY = new Dictionary<string, string>();

		public static TagContainmentInformationHelper TAG_CONTAINMENT_INFO =
				TagContainmentInformationHelper.CreateInstance();

		public static string[] SCOPE_TAGS = { "DIV", "TABLE", "OPTION" };
		/// <summary>
		/// Entries are upper case, including the prefixed ASP:BUTTON form, so an exact-match lookup
		/// needs names upper-cased the same way.
		/// </summary>
		public static string[] CHILDLESS_TAGS = 
							{
								"IMG", 
								"INPUT",
								"META",
								"LINK",
								"HR",
								"BR",
								"BASEFONT",
								"PARAM",
								"IMG",
								"AREA",
								"INPUT",
								"ISINDEX",
								"COL",
								"DOCTYPE",
								"ASP:BUTTON",
								"BASE"
							}
						;
		public static string[] STYLE_TAGS = { "FONT", "I", "STRONG" };
		/// <summary>
		/// These are static fields rather than const, so they cannot appear in switch cases, and
		/// assigning one changes it for every reader.
		/// </summary>
		public static string SCRIPT_TAG = "SCRIPT";
		public static string NAME_ATTR = "name";
		public static string CLOSING_NAME_ATTR = "closingName";
		public static string VALUE_ATTR = "value";
		public static string PREFIX_ATTR = "prefix";
		public static string CONTENT_TAG = "content";
		public static string ASP_NET_ELEMENT_TAG = "aspNetElement";
		public static string FILE_NAME_TAG = "fileName";
		public static string COMMENT_TAG = "Comment";
		public static string ATTRIBUTES_TAG = "Attributes";
		public static string ATTRIBUTE_TAG = "Attribute";
		public static string UNKNOWNTAG_TAG = "UnknownTag";
		public static string SPACES_TAG = "Spaces";
		public static string UNKNOWN_ATTRIBUTES_TAG = "unknownAttributes";
		public static string UNKNOWN_ATTRIBUTE_TAG = "unknownAttribute";

		/// <summary>
		/// Separator between an ASP prefix and the control name, as in ASP:BUTTON above.
		/// </summary>
		public const string AspTagSectionSeparator = ":";

		/// <summary>
		/// Each position is stored twice: initial values and final values.
		/// </summary>
		public const string INITIAL_START_COL_ATTR = "initialStartCol";
		public const string INITIAL_START_ROW_ATTR = "initialStartRow";
		public const string INITIAL_END_COL_ATTR = "initialEndCol";
		public const string INITIAL_END_ROW_ATTR = "initialEndRow";
		public const string FINAL_START_COL_ATTR = "finalStartCol";
		public const string FINAL_START_ROW_ATTR = "finalStartRow";
		public const string FINAL_END_COL_ATTR = "finalEndCol";
		public const string FINAL_END_ROW_ATTR = "finalEndRow";
		public const string REASON_ATTR = "reason";
		
		// Attributes' editing info
	    public const string ID_ATTR = "id";
	    public const string ID_LINE_ATTR = "idLine";
	    public const string ID_COLUMN_ATTR = "idColumn";
	    public const string EQUALS_LINE_ATTR = "equalsLine";
	    public const string EQUALS_COLUMN_ATTR = "equalsColumn";
	    public const string VALUE_START_LINE_ATTR = "valueStartLine";
	    public const string VALUE_START_COLUMN_ATTR = "valueStartColumn";
	    public const string VALUE_END_LINE_ATTR = "valueEndLine";
		public const string VALUE_END_COLUMN_ATTR = "valueEndColumn";
		
		// Quote kind for attribute values
		public const string QUOTE_KIND_ATTR = "quoteKind";
		
		// Decorations
		public const string GEN_REMOVED_POS_DECO = "GenerateRemovedOriginalPositionDecoration";
		public const string REMOVED_POS_DECO = "RemovedOriginalPositionDecoration";

		/// <summary>
		/// Names of decoration elements; most are mapped to a namespace in the static constructor.
		/// </summary>
		public const string DECORATIONS_TAG = "decs";
		public const string POSITION_DECORATION_TAG = "PositionDecoration";
		public const string ORIGINAL_POSITION_DECORATION_TAG = "OriginalPositionDecoration";
		public const string ORIGINAL_NAME_DECO_TAG = "OriginalNameDecoration";
		public const string NON_CLOSED_TAG_DECORATION_TAG = "NonClosedTagDecoration";
		public const string ILLEGAL_INLINE_CLOSED_TAG_DECORATION_TAG = "IllegalInlineClosingDecoration";
		public const string ATTRIBUTE_MALFORMATION_TAG = "AttributeMalformation";
		public const string ATTRIBUTE_INFO_DECORATION_TAG = "AttributeInfoDecoration";
		public const string ATTRIBUTE_POSITION_TAG = "AttributePosition";

		public const string DOCTYPE_TAG = "doctype";
		public const string ASP_GENERAL_NAME_TAG = "aspNetControl";
		public const string LITERAL_TEXT_NODE_TAG = "LiteralTextNode";
		public const string ASPNET_INLINE_CODE_ELEMENT_TAG = "aspNetInlineCodeBlock";
		public const string NON_OPENED_TAG_TAG = "NonOpenedTag";

		public const string ASPNET_DIRECTIVE_PREFIX = "aspNet";
		public const string ASPNET_DIRECTIVE_SUFFIX = "Directive";
		public const string ASPNET_DIRECTIVE_UNKNOWN = "UnknownDirective";
	}
}
