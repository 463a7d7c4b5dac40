/*
 * Defines a four-step Web Slices workflow and the template classes that turn XML microformat
 * templates into text placed around selected markup. MicroFormatTemplateManager parses a stored
 * template document into a MicroformatTemplate. That template holds one CDATA template per input
 * tag type, "inline" and "block", along with the declared parameter names. Callers set parameter
 * values and content before calling Generate, which splits each template around its content
 * placeholder. They then choose the inline or block variant through CurrentContainerTagType or
 * UpdateCurrectContainerTagType before reading the before, after, microformat and attribute
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Transformation;
using Zenletia.Aggiorno.PrettyPrinters;
using System.Xml.Serialization;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    public class WebSlicesWorkflow : IAggiornoTransformation
    {
        public IWorkflowCombinator CreateWorkflow()
        {
            // Each ForEachCombinator pairs a persistence directory with the action for that step,
            // and SequenceCombinator runs the steps in the listed order: split, insert, merge,
            // then print replacements.
            return new SequenceCombinator(new ForEachCombinator(PackageManager.SelectionFragmentsSpliterStepPersistenceDir, new SelectionFragmentsSpliterAction()),
                                          new ForEachCombinator(PackageManager.MicroformatInsertionStepPersistenceDir, new WebSliceInsertionAction()),
                                          new ForEachCombinator(PackageManager.MicroformatMergingStepPersistenceDir, new SelectionFragmentMergerAdapter()),
                                          new ForEachCombinator(PackageManager.TextReplacementSetPersistenceDir, new TextReplacementsPrinterAdapter())
                                          );
        }
    }
    #region helpers classes for output generation
    /// <summary>
    /// Selects which of the two template variants MicroformatTemplate reads from.
    /// </summary>
    public enum TagType
    {
        /// <summary>
        /// Corresponds to HTML tags like b, i, strong, a, span
        /// </summary>
        InlineTag,
        /// <summary>
        /// Corresponds to HTML tags like div, li, tr, td, ul
        /// </summary>
        BlockTag
    }

    /// <summary>
    /// Every public getter reads the variant chosen by the current container tag type, so the same
    /// object serves both inline and block output.
    /// </summary>
    [Serializable]
    public class MicroformatTemplate
    {
        private const string INLINE_TAG_TYPE = "inline";
        private const string BLOCK_TAG_TYPE = "block";

        /// <summary>
        /// These are the keys in WS_TAG_PARAMETERS for the attributes read from the inline content
        /// placeholder and from the block container placeholder.
        /// </summary>
        private const string INLINE_CONTENT_TAG = "inline$CONTENT";

        private const string BLOCK_CONTAINER_TAG = "block$CONTAINER";

        /// <summary>
        /// This holds the raw template text per input tag type, as given to the constructor.
        /// Generate reads both the "inline" and "block" keys, so both must be present.
        /// </summary>
        private IDictionary<string, string> WS_TEMPLATE;
        /// <summary>
        /// This holds the replacement text for the content placeholder. Generate reads its "inline"
        /// entry, so SetContent must supply that entry first.
        /// </summary>
        private IDictionary<string, string> WS_CONTENT = new Dictionary<string, string>();
        /// <summary>
        /// These hold the text before and after the content placeholder for each tag type. Generate
        /// fills them with Add, so a second Generate call throws on the existing keys.
        /// </summary>
        private IDictionary<string, string> WS_BEFORE = new Dictionary<string, string>();
        private IDictionary<string, string> WS_AFTER = new Dictionary<string, string>();
        private IDictionary<string, string> WS_MICRO_FORMAT = new Dictionary<string, string>();
        private IDictionary<string, string> WS_PARAMETERS = new Dictionary<string, string>();
        private IDictionary<string, IDictionary<string, string>> WS_TAG_PARAMETERS = new Dictionary<string, IDictionary<string, string>>();

        /// <summary>
        /// The field defaults to InlineTag, the first enum value, until it is set.
        /// </summary>
        private TagType CURRENT_CONTAINER_TAG_TYPE;

        private TagContainmentInformationHelper tagInfo = TagContainmentInformationHelper.CreateInstance();
        public MicroformatTemplate(IDictionary<string, string> collections)
        {
            this.WS_TEMPLATE = collections;
        }
        /// <summary>
        /// Returns a collection of paramter names.
        /// </summary>
        /// <value>The parameter names.</value>
        public IEnumerable<string> ParameterNames
        {
            get
            {
                return WS_PARAMETERS.Keys;
            }
        }

        public void Generate()
        {
            GenerateInlineCodeGenerator();
            GenerateBlockCodeGenerator();
        }

        /// <summary>
        /// The entry for tagId is created on its first attribute, so a placeholder with no
        /// attributes gets no entry. Dictionary.Add throws if an attribute name repeats.
        /// </summary>
        private void AddParameters(string tagId, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            foreach (KeyValuePair<string, string> item in parameters)
            {
                if (WS_TAG_PARAMETERS.ContainsKey(tagId))
                {
                    WS_TAG_PARAMETERS[tagId].Add(item.Key, item.Value);
                }
                else
                {
                    Dictionary<string, string> WS_TAG = new Dictionary<string, string>();
                    WS_TAG.Add(item.Key, item.Value);
                    WS_TAG_PARAMETERS.Add(tagId, WS_TAG);
                }
            }
        }

        private void GenerateInlineCodeGenerator()
        {
           
            // Parameters are substituted first: each "$name" becomes its value. For example, with
            // title set to "News", "$title" becomes "News".
            string microFormat = WS_TEMPLATE[INLINE_TAG_TYPE];
            
            foreach (KeyValuePair<string, string> item in WS_PARAMETERS)
            {
                microFormat = System.Text.RegularExpressions.Regex.Replace(microFormat, "\\$" + item.Key, item.Value);            
            }
            
            // With ExplicitCapture the unnamed group is left out of the split result, so
            // elements[0] is the text before the placeholder and elements[1] the text after. The
            // template must contain the placeholder, or elements[1] is out of range.
            string[] elements = System.Text.RegularExpressions.Regex.Split(microFormat, @"<\$CONTENT (.*)/>", System.Text.RegularExpressions.RegexOptions.ExplicitCapture);


            WS_BEFORE.Add(INLINE_TAG_TYPE, elements[0]);

            WS_AFTER.Add(INLINE_TAG_TYPE, elements[1]);

            // Attributes are read before the placeholder is replaced, from the template's
            // content tag.
            IDictionary<string, string> tagParameters = MicroFormatPatterns.GetAttributes(@"<\$CONTENT (.*)/>", microFormat);

            if (WS_CONTENT != null)
            {
                // The placeholder is swapped for the inline content, so WS_MICRO_FORMAT holds the
                // complete inline markup while WS_BEFORE and WS_AFTER hold only the pieces around
                // the content.
                microFormat = System.Text.RegularExpressions.Regex.Replace(microFormat, @"<\$CONTENT (.*)/>", WS_CONTENT[INLINE_TAG_TYPE]);
            }            

            WS_MICRO_FORMAT.Add(INLINE_TAG_TYPE, microFormat);

            AddParameters(INLINE_CONTENT_TAG, tagParameters);
            
        }
        private void GenerateBlockCodeGenerator()
        {

            
            // Block templates get the same parameter substitution. In addition, the attributes of
            // the container placeholder are recorded, and only the text between the first opening
            // container tag and the next closing tag is kept.
            string microFormat = WS_TEMPLATE[BLOCK_TAG_TYPE];

            foreach (KeyValuePair<string, string> item in WS_PARAMETERS)
            {
                microFormat = System.Text.RegularExpressions.Regex.Replace(microFormat, "\\$" + item.Key, item.Value);
            }

            IDictionary<string, string> tagParameters = MicroFormatPatterns.GetAttributes(@"<\$CONTAINER ([^>]*)>", microFormat);

            AddParameters(BLOCK_CONTAINER_TAG, tagParameters); 

            MatchCollection tagCollection = System.Text.RegularExpressions.Regex.Matches(microFormat, @"<\$CONTAINER ([^>]*)>");		

            string[] elements;

            string microFormatData = microFormat;
            // For example, with "<$CONTAINER class="x">A<$CONTENT />B</$CONTAINER>" the kept text
            // is "A<$CONTENT />B", which splits into before "A" and after "B".
            if (tagCollection.Count != 0)
            {
                microFormatData = microFormatData.Substring(tagCollection[0].Index + tagCollection[0].Length);
            }

            MatchCollection end_tagCollection = System.Text.RegularExpressions.Regex.Matches(microFormatData, @"</\$CONTAINER>");		
            if (end_tagCollection.Count != 0)
            {                    
                microFormatData = microFormatData.Substring(0, end_tagCollection[0].Index);
            }
            
            elements = System.Text.RegularExpressions.Regex.Split(microFormatData, @"<\$CONTENT (.*)/>", System.Text.RegularExpressions.RegexOptions.ExplicitCapture);                                         
            WS_BEFORE.Add(BLOCK_TAG_TYPE, elements[0]);
            WS_AFTER.Add(BLOCK_TAG_TYPE, elements[1]);
            // Unlike the inline case, the stored block microformat still contains the content
            // placeholder and leaves out the container tags.
            WS_MICRO_FORMAT.Add(BLOCK_TAG_TYPE, microFormatData);
        }

        /// <summary>
        /// Sets the parameters in the microformat.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value to replace with.</param>
        public void SetParameter(string name, string value)
        {
            // Setting an existing name overwrites its value. Values affect the output only if they
            // are set before Generate.
            if (WS_PARAMETERS.Keys.Contains(name))
            {
                WS_PARAMETERS[name] = value;
            }
            else
            {
                WS_PARAMETERS.Add(name, value);
            }
        }

        /// <summary>
        /// Returns the microformat build.
        /// </summary>
        /// <value>The micro format.</value>
        public string MicroFormatBeforeContent
        {
            // The before and after pieces exist only after Generate; reading them earlier throws
            // KeyNotFoundException.
            get
            {
                if (CURRENT_CONTAINER_TAG_TYPE == TagType.InlineTag)
                {
                    return WS_BEFORE[INLINE_TAG_TYPE];
                }
                else
                {
                    return WS_BEFORE[BLOCK_TAG_TYPE];
                }
            }           
        }

        public string MicroFormatAfterContent
        {
            get
            {
                if (CURRENT_CONTAINER_TAG_TYPE == TagType.InlineTag)
                {
                    return WS_AFTER[INLINE_TAG_TYPE];
                }
                else
                {
                    return WS_AFTER[BLOCK_TAG_TYPE];
                }
            }
        }

        public string MircroFormat
        {
            get
            {
                if (CURRENT_CONTAINER_TAG_TYPE == TagType.InlineTag)
                {
                    return WS_MICRO_FORMAT[INLINE_TAG_TYPE];
                }
                else
                {
                    return WS_MICRO_FORMAT[BLOCK_TAG_TYPE];
                }
            }
        }

        public IDictionary<string, string> GetContainerAttributes
        {
            // This returns the attributes recorded during Generate. The entry exists only if that
            // placeholder had at least one attribute.
            get 
            {
                if (CURRENT_CONTAINER_TAG_TYPE == TagType.InlineTag)
                {
                    return WS_TAG_PARAMETERS[INLINE_CONTENT_TAG];
                }
                else
                {
                    return WS_TAG_PARAMETERS[BLOCK_CONTAINER_TAG];
                }
            }
        }

        public string GetContent
        {
            // This reads the entry set through SetContent for the current variant, so the block
            // variant needs a "block" key even though Generate never reads it.
            get
            {                
                if (CURRENT_CONTAINER_TAG_TYPE == TagType.InlineTag)
                {
                    return WS_CONTENT[INLINE_TAG_TYPE];
                }
                else
                {
                    return WS_CONTENT[BLOCK_TAG_TYPE];
                }
            }
        }

        public IDictionary<string, string> SetContent
        {
            // The whole content dictionary is replaced rather than merged; its keys are "inline"
            // and "block".
            set 
            {
                WS_CONTENT = value;            
            }
        }

        public TagType CurrentContainerTagType
        {
            set 
            {
                CURRENT_CONTAINER_TAG_TYPE = value;        
            }        
        }
        /// <summary>
        /// Determine if the conatiner tag is either inline or block type.
        /// </summary>
        /// <param name="aspNetElement"></param>
        public void UpdateCurrectContainerTagType(AspNetElement aspNetElement)
        {           
            // Inline is the default. Only when the first content node is an HTML element that the
            // containment helper does not classify as inline does the type switch to block. The
            // content must contain at least one node.
            CurrentContainerTagType = TagType.InlineTag;
            if(aspNetElement.Content[0] is HtmlElement)
            {
                HtmlElement elem = (HtmlElement)aspNetElement.Content[0];
                if (!tagInfo.IsInlineTag(elem.Name))                
                       CurrentContainerTagType = TagType.BlockTag;                
            }
        }

        public int[] GetInsertionBoundaries(IList<BaseHtmlElement> elems)
        {
            
            // This covers the whole element list. It is replaced by the content-list boundaries
            // when the raw template for the current variant, not the generated one, contains a
            // container placeholder.
            int[] boundaries = elems.GetElementListBoundaries();

            
            string templateText = "";
            if (CURRENT_CONTAINER_TAG_TYPE == TagType.BlockTag)
                templateText = WS_TEMPLATE[BLOCK_TAG_TYPE];
            else
                templateText = WS_TEMPLATE[INLINE_TAG_TYPE];


            MatchCollection tagCollection = System.Text.RegularExpressions.Regex.Matches(templateText, @"<\$CONTAINER ([^>]*)>");
            if (tagCollection.Count != 0)
            {
                boundaries = elems.GetElementContentListBoundaries();
            }   

            return boundaries;
        }

        public IDictionary<string, string> Template
        {
            get 
            {
                return this.WS_TEMPLATE;
            }
        }
    }
    #endregion

    public class MicroFormatTemplateManager
    {
        /// <summary>
        /// Each MicroFormat node under the root contributes one template, keyed by its inputTagType
        /// attribute.
        /// </summary>
        private const string xPath = "mft:MicroformatTemplate/mft:MicroFormats/mft:MicroFormat";
        private static readonly XmlNamespaceManager nsMngr;

        private readonly IDictionary<string, XmlDocument> templates = new Dictionary<string, XmlDocument>();
        static MicroFormatTemplateManager()
        {
            // The static namespace manager binds the prefix mft to the template namespace, which
            // every XPath here relies on.
            nsMngr = new XmlNamespaceManager(new NameTable());
            nsMngr.AddNamespace("mft", "urn:microformats.ais");
        }

        public void AddTemplate(string name, XmlDocument xmlTemplate)
        {
            // Dictionary.Add throws if the name is already registered.
            templates.Add(name, xmlTemplate);
        }

        public MicroformatTemplate GetTemplate(string name)
        {
            // Each call builds a new MicroformatTemplate, so parameters and content set on one
            // instance don't affect another.
            return Deserialize(templates[name]);
        }

        private static MicroformatTemplate Deserialize(XmlDocument doc)
        {
            IDictionary<string, string> collections = new Dictionary<string, string>();
            XmlNodeList nlist = doc.SelectNodes(xPath, nsMngr);
            foreach (XmlNode node in nlist)
            {
                // The first child node of the Template element must be a CDATA section holding the
                // template text, or the cast fails.
                XmlCDataSection cdata = (XmlCDataSection)node.SelectSingleNode("mft:Template/node()", nsMngr);
                string inputTagType = node.Attributes["inputTagType"].Value;

                // When several MicroFormat nodes share an inputTagType, the first one in document
                // order wins.
                if (!collections.Keys.Contains(inputTagType))
                {
                    collections.Add(inputTagType, cdata.Data);
                }
            }

            MicroformatTemplate microFormattemplate = new MicroformatTemplate(collections);
            
            microFormattemplate = ExtractMicroformatParameters(doc, microFormattemplate);

            return microFormattemplate;
        }

        private static MicroformatTemplate ExtractMicroformatParameters(XmlDocument doc, MicroformatTemplate microFormatTemplate)
        {
            //Load all parameters that can be used.
            const string param_xpath = "mft:MicroformatTemplate/mft:Parameters/mft:Parameter";
            XmlNodeList param_nlist = doc.SelectNodes(param_xpath, nsMngr);
            foreach (XmlNode node in param_nlist)
            {
                // Every declared parameter starts as an empty string, so a parameter left unset
                // erases its "$name" occurrences when Generate substitutes.
                microFormatTemplate.SetParameter(node.Attributes["name"].Value, "");
            }
            return microFormatTemplate;
        }
    }
}
