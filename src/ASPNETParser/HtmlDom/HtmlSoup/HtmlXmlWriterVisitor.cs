/*
 * Builds an in-memory XmlDocument from a parsed HTML element tree and writes it to the given
 * XmlWriter only when Finish is called. The constructor creates a root element carrying the input
 * identifier with a content element under it, and that content element becomes the first current
 * parent. Each tag block becomes an element named after its start tag: CreateChildHood appends it
 * to the current parent, makes it the parent while its attributes and children are visited, then
 * restores the previous parent, so the output nesting mirrors the block tree. Text and comments
 * become leaf elements. Bare tags that are neither childless nor ASP directives, and any leftover
 * end tag, throw XmlException.
 */
using System.Xml;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class HtmlXmlWriterVisitor : HtmlVisitor
    {
        /// <summary>
        /// Used only for its DoesMatch check against the childless-tag list in Visit(Tag).
        /// </summary>
        HtmlChildlessTagCloser tagCloser = new HtmlChildlessTagCloser();
        /// <summary>
        /// Lets subclasses choose how a start tag's attributes are copied onto the element just
        /// created.
        /// </summary>
        protected delegate void AddAttributes(Tag tag);

        private XmlWriter writer;
        private XmlDocument doc;
        private XmlElement parentNode;
        private bool closeWriterOnExit;

        public HtmlXmlWriterVisitor(XmlWriter output, string InputID)
        {
            Writer = output;
            Doc = new XmlDocument();
            // The root and content elements share one namespace, distinct from the one given to
            // the text and comment elements created later.
            XmlElement root = Doc.CreateElement(Globals.ASP_NET_ELEMENT_TAG, "urn:asp.ais");
            root.SetAttribute(Globals.FILE_NAME_TAG, InputID);
            Doc.AppendChild(root);
            XmlElement el = Doc.CreateElement(Globals.CONTENT_TAG, "urn:asp.ais");
            root.AppendChild(el);
            ParentNode = el;
            // Finish closes the writer unless a caller sets CloseWriterOnExit to false before
            // then.
            closeWriterOnExit = true;
        }

        protected XmlElement ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }

        public XmlDocument Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        private XmlWriter Writer
        {
            get { return writer; }
            set { writer = value; }
        }

        public bool CloseWriterOnExit
        {
            get { return closeWriterOnExit; }
            set { closeWriterOnExit = value; }
        }

        /// <summary>
        /// Serializes the whole tree in one call; with no writer it returns without output, leaving
        /// the result only in Doc.
        /// </summary>
        public override void Finish()
        {
            if (Writer == null)
            {
                return;
            }
            Doc.WriteTo(Writer);
            if (closeWriterOnExit)
            {
                Writer.Close();
            }
        }

        /// <summary>
        /// A bare tag reaching this point was never wrapped into a block. Only childless names and
        /// ASP directive names are accepted and written as empty elements; anything else is
        /// reported as an unclosed tag.
        /// </summary>
        public override void Visit(Tag t)
        {
            if (tagCloser.DoesMatch(t.TagName) || ParserUtilities.IsAspDirectiveTagName(t.TagName))
            {
                CreateChildHood(t, new AddAttributes(AddHtmlAttributes), new ElementSequence());
            }
            else
            {
                throw new XmlException("Unclosed tag: '" + t.TagName + "' found in document");
            }
        }

        /// <summary>
        /// An end tag still standing alone in the tree had no matching start tag, so writing stops
        /// here.
        /// </summary>
        public override void Visit(EndTag t)
        {
            throw new XmlException("Unopened tag: '" + t.TagName + "' found in document");
        }

        public override void Visit(Comment c)
        {
            // Setting InnerText stores the comment as character data, so markup inside it is
            // escaped on output rather than parsed.
            XmlElement child = Doc.CreateElement(Globals.COMMENT_TAG, "urn:xhtml.ais");
            child.InnerText = c.CommentText;
            ParentNode.AppendChild(child);
        }

        public override void Visit(Text t)
        {
            XmlElement child = Doc.CreateElement(Globals.CONTENT_TAG, "urn:xhtml.ais");
            child.InnerText = t.TextLiteral;
            ParentNode.AppendChild(child);
        }

        /// <summary>
        /// Newlines and annotations add nothing to the output.
        /// </summary>
        public override void Visit(Newline n)
        {
        }

        public override void Visit(Annotation a)
        {
        }

        /// <summary>
        /// The block and its whole body are dropped; HtmlDecXmlWriterVisitor overrides this to
        /// write them out.
        /// </summary>
        public override void Visit(TagBlockDecoration bl)
        {
        }

        public void AddHtmlAttributes(Tag tag)
        {
            foreach (IAttribute attribute in tag.Attributes)
            {
                // The value conversion receives the tag name as well as the attribute, and a
                // repeated attribute name overwrites the earlier value on the element.
                ParentNode.SetAttribute(attribute.Name, ParserUtilities.GetAttributeValueAccordingToTag(tag.TagName, attribute));
            }
        }

        /// <summary>
        /// Writes a tag as an element with an empty child sequence, using the given attribute
        /// copier.
        /// </summary>
        protected virtual void visitChildlessElement(Tag tag, AddAttributes addAttributes)
        {
            CreateChildHood(tag, addAttributes, new ElementSequence());
        }

        /// <summary>
        /// The order of steps matters. The element is appended before ParentNode moves to it, the
        /// attributes are added after the move so they land on the new element, and the old parent
        /// is restored only after the children have been visited. An exception from a child
        /// propagates before that restore.
        /// </summary>
        protected void CreateChildHood(Tag tag, AddAttributes addAttributes, ElementSequence children)
        {
            // The element takes the tag name as written and the namespace reported by the tag
            // itself.
            XmlElement child = Doc.CreateElement(tag.TagName, tag.NameSpace);
            ParentNode.AppendChild(child);
            XmlElement oldRoot = ParentNode;
            ParentNode = child;
            addAttributes(tag);
            // The children are visited by this same visitor, with the tag as their parent, so
            // nested blocks recurse through CreateChildHood; the callback does nothing.
            Visit(children, tag, delegate(ElementSequence s, HtmlElement parent)
            {
                //Nothing
            });
            ParentNode = oldRoot;
        }

        /// <summary>
        /// Ordinary blocks use the tag-aware attribute conversion from AddHtmlAttributes.
        /// </summary>
        public override void Visit(TagBlock bl)
        {
            CreateChildHood(bl.StartTag, new AddAttributes(AddHtmlAttributes), bl.Body);
        }
    }
}
