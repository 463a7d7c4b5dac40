/*
 * Pretty-prints the flattened XML form of the document and marks the text that structural tidying
 * removed. Removed Spaces nodes are printed as the literal text taken from the input file at their
 * recorded initial position. Start/end elements whose original-position decoration holds end-tag
 * data get a synthetic Spaces node, visited after them, for their closing tag. The class registers
 * itself as its own print observer, with empty callbacks; OutputWriter supplies the base output,
 * and InputFileName is the file the fragments are read from.
 */
using System.IO;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;
using Zenletia.Aggiorno.XHtml;
using System;
using System.Xml;
using System.Text;

namespace Zenletia.Aggiorno.Transformers
{
    public class StructuralTidyOutputMarkersGenerator : FlattenedAspNetDomPrettyPrinter, IXmlDomPrettyPrinterForOutputExplain, SharedCommon.DesignPatterns.IObserver<PrettyPrintInfo>
    {
        private string inputFileName;
        private NavigationTrackerType navigationInfo;

        private TextWriter outputWriter;

        
        public void Notify(PrettyPrintInfo info)
        {
        }

        public void Reset()
        {
        }

        public override void PrettyPrint()
        {
            base.RegisterObserver(this);
            base.PrettyPrint();
        }
        public TextWriter OutputWriter
        {
            get { return outputWriter; }
            // Setting the writer also replaces the base Output with a new HtmlWriter that wraps
            // it.
            set { outputWriter = value; base.Output = new HtmlWriter(outputWriter); }
        }

        public NavigationTrackerType NavigationInfo
        {
            get { return navigationInfo; }
            set { navigationInfo = value; }
        }

        public string InputFileName
        {
            get { return inputFileName; }
            set { inputFileName = value; }
        }

        protected override void VisitSpacesNode(XmlElement e)
        {
            // Before the original text is written, any pending start tag is closed and the node's
            // printing is tracked; the base Spaces handling is then skipped.
            if (XmlDomHelper.IsRemovedNode(e))
            {
                base.ClosePendingTagIfRequired();
                base.InfoTracker.StartPrintingNode(e);
                this.WriteStrikedOutNodeToOutput(e);
                return;
            }            
            base.VisitSpacesNode(e);
        }

        protected override void AfterCommonElementVisit(XmlElement e)
        {
            base.AfterCommonElementVisit(e);
            var originalPositionDecoration = e.GetOriginalPositionDecoration();
            bool hasPosition = originalPositionDecoration != null;
            // All three conditions are needed, because the closing tag's final row and column are
            // read from the decoration.
            if (IsStartEndTag(e.LocalName) && hasPosition && originalPositionDecoration.HasEndTagPositionInfo())
            {
                this.VisitElement(CreateSpacesForClosingTag(originalPositionDecoration));
            }
        }

        private static XmlElement CreateSpacesForClosingTag(XmlNode originalPositionDecoration)
        {
            XmlElement position = originalPositionDecoration.FirstChild.Clone() as XmlElement;
            XmlAttribute finalStartRow = position.Attributes["finalStartRow"];
            XmlAttribute finalStartCol = position.Attributes["finalStartCol"];
            XmlAttribute finalEndRow = position.Attributes["finalEndRow"];
            XmlAttribute finalEndCol = position.Attributes["finalEndCol"];
            Zenletia.Aggiorno.Decorations.ReadCodeReg.RegisterElements();
            Spaces spaces = new Spaces("0");
            spaces.Decs = new Decs();
            // The final start and end values become the first four PositionDecoration arguments,
            // column before row; the remaining four are -1.
            spaces.Decs.Dec.Add(new RemovedOriginalPositionDecoration(new PositionDecoration(
                Convert.ToInt32(finalStartCol.Value), Convert.ToInt32(finalStartRow.Value),
                Convert.ToInt32(finalEndCol.Value), Convert.ToInt32(finalEndRow.Value), -1, -1, -1, -1)));
            // The Spaces object is serialized to a string, loaded into a new XmlDocument and found
            // by local name, so the element returned belongs to that new document.
            XmlDocument document = new XmlDocument();
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(builder);
            spaces.WriteTo(writer);
            writer.Flush();
            document.LoadXml(builder.ToString());
            return (XmlElement)document.SelectSingleNode("//*[local-name(.) = 'Spaces']");
        }
        
        /// <summary>
        /// Decides whether a line break follows a Spaces node. The next sibling's position is the
        /// sibling itself when it is an original file fragment, and otherwise its outer position
        /// decoration; with no sibling or either position missing, nothing is written.
        /// </summary>
        protected override void AdjustIndentationAfterSpaces(XmlNode node)
        {
            XmlNode rightNode = node.NextSibling;
            if (rightNode != null)
            {
                XmlNode rightPosition;
                if (rightNode.IsOriginalFileFragment())
                {
                    rightPosition = rightNode;
                }
                else
                {
                    rightPosition = rightNode.GetPositionDecorationFromOuterDecoration();
                }
                XmlNode leftPosition = node.GetPositionDecorationFromOuterDecoration();
                if (rightPosition != null && leftPosition != null)
                {
                    // Only the left node's initialEndRow is compared, and Output.ChangeLine runs
                    // when the next node does not start on that line.
                    int leftInitEndRow = Convert.ToInt32(leftPosition.Attributes["initialEndRow"].Value);
                    if (!FlattenedAspNetDomPrettyPrinter.NodeEndsSameLineCurrentStarts(rightPosition, leftInitEndRow))
                    {
                        base.Output.ChangeLine();
                    }
                }
            }
        }

        

        /// <summary>
        /// Reads the initial span from the inner position decoration of the node's removed
        /// decoration, extracts that text from InputFileName, and writes it literally between the
        /// target start and end position markers.
        /// </summary>
        private void WriteStrikedOutNodeToOutput(XmlNode node)
        {
            XmlElement innerDecoration = (XmlElement)XmlDomHelper.GetInnerPositionDecoration(XmlDomHelper.GetRemovedDecorationXmlNode(node));
            int initialStartColumn = XmlDomFileLocationUtils.GetInitialStartColumn(innerDecoration);
            String fragment = this.ExtractOriginalFileFragment(this.InputFileName,
                initialStartColumn, XmlDomFileLocationUtils.GetInitialStartLine(innerDecoration),
                XmlDomFileLocationUtils.GetInitialEndColumn(innerDecoration), XmlDomFileLocationUtils.GetInitialEndLine(innerDecoration));            
            this.IndentIfStartingLine(initialStartColumn - 1);
            this.SetTargetInitialStartPosition();
            base.Output.WriteLiteralString(fragment);
            this.SetTargetInitialEndPosition();
            this.AdjustIndentationAfterSpaces(node);
        }
    }
}
