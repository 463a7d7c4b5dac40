/*
 * Decides whether a tag is recognized and whether an attribute is allowed on it. It uses a
 * tag-to-attribute-set table loaded once from an embedded resource, plus a set of ASP.NET
 * directive names. The static constructor fills the table and registers two extra directive names
 * before any member runs. TagAttributes can be replaced later, and every lookup reads whichever
 * table it holds at that moment. isKnownTag accepts non-user-defined blocks and two namespaces
 * outright, and consults the table only for the xhtml namespace.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Reflection;
using Zenletia.Aggiorno.Core.Common.Utils;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ParserCommon;

namespace ASPNETParser.AttributeParser
{
    using Zenletia.Aggiorno.Core.Common.Collections;

    public static class AttributeValidator
    {
        /// <summary>
        /// Directive names are stored as lowercase keys so they can match the lowercased element
        /// name that isValidAttibuteForElement passes to IsAspNetDirective.
        /// </summary>
        static readonly AspNetDirectives directives = new AspNetDirectives();
        static IDictionary<string, ISet<string>> tagAttributes;

        static AttributeValidator()
        {
            tagAttributes = LoadDictionary.LoadFromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ASPNETParser.xhtmlelements.txt"));
            // The name is lowercased before use as a key, so the stored key is
            // "aspnetmastertypedirective" while the value keeps the mixed-case form.
            directives["aspNetMasterTypeDirective".ToLower()] = "aspNetMasterTypeDirective";
            directives["aspNetOutputCacheDirective".ToLower()] = "aspNetOutputCacheDirective";
        }

        public static IDictionary<string, ISet<string>> TagAttributes
        {
            get { return tagAttributes; }
            set { tagAttributes = value; }
        }

        /// <summary>
        /// The element name is looked up exactly as passed, while the attribute name is lowercased.
        /// For example, ("img", "SRC") tests "src" against the set for "img", but ("IMG", "src")
        /// returns false unless the table holds "IMG".
        /// </summary>
        public static bool isValidAttibuteForElement(String elementName, String attrName)
        {
            // The doctype test is case-sensitive on the element name and case-insensitive on the
            // attribute name.
            if (elementName == "doctype" && string.Compare(attrName, Globals.VALUE_ATTR, true) == 0)
            {
                return true;
            }
            // Any directive accepts every attribute, so no table lookup is done for it.
            if (directives.IsAspNetDirective(elementName.ToLower()))
            {
                return true;
            }
            // This guard keeps the indexer below from throwing for an element missing from the
            // table.
            if (!TagAttributes.ContainsKey(elementName))
            {
                return false;
            }
            return TagAttributes[elementName].Contains(attrName.ToLower());
        }

        public static bool IsKnownTagHtmlName(String name)
        {
            // Unlike isValidAttibuteForElement, this lowercases the name with the invariant
            // culture before the lookup.
            return TagAttributes.ContainsKey(name.ToLowerInvariant());
        }

        public static bool isKnownTag(TagBlock CurrentBlock)
        {
            if (!CurrentBlock.UserDefined)
            {
                //it is an inlined tag not asp.net tag => (an XHTML tag)
                return true;
            }

            //inline asp.net tags
            if (CurrentBlock.NameSpace == "urn:asp.ais")
            {
                return true;
            }
            if (CurrentBlock.NameSpace == "urn:deco.ais")
            {
                return true;
            }

            // Any namespace other than the three tested here makes a user-defined block unknown.
            if (CurrentBlock.NameSpace != "urn:xhtml.ais")
            {
                return false;
            }
            String searchItem = CurrentBlock.StartTag.OriginalTagName.ToLower();
            // Doctype is accepted without consulting the table.
            if (searchItem == "doctype")
            {
                return true;
            }
            return TagAttributes.ContainsKey(searchItem);

        }
    }
}
