using System;
using Zenletia.Aggiorno.PrettyPrinters;
using System.Xml;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.AspNet;
using System.Xml.XPath;

namespace Zenletia.Aggiorno.Transformers
{
	public class FlattenedAspNetDomPrettyPrinter : AspNetDomPrettyPrinter
	{
        private XmlDomAspNetDocumentHelper xmlDomHelper;
        protected XmlDomAspNetDocumentHelper XmlDomHelper
        {
            get { return xmlDomHelper; }
            set { xmlDomHelper = value; }
        }

        protected override void OnInputDocumentInitialized()
        {
            base.OnInputDocumentInitialized();
            xmlDomHelper = new XmlDomAspNetDocumentHelper(this.NamespaceManager);
        }

        /// <summary>
        /// Reprints a fragment of the source text verbatim so its original layout is kept.
        /// </summary>
        protected override void VisitOriginalFileFragment(XmlElement e)
        {
            // We should close the pending closing tag before printing the
            // non adjusted code.
            ClosePendingTagIfRequired();

            PrintOriginalFileFragment(e);
            AdjustIndentationAfterOriginalFileFragment(e);
        }

        protected override void VisitSpacesNode(XmlElement e)
        {
            base.VisitSpacesNode(e);
            AdjustIndentationAfterSpaces(e);

        }

        /// <summary>
        /// After a verbatim fragment, the next node starts on a new line at its scope indentation
        /// unless it starts on the fragment's last line. After the last sibling the line is always
        /// ended.
        /// </summary>
        protected void AdjustIndentationAfterOriginalFileFragment(XmlNode e)
        {
            // Fix indentation for next line.
            if (e.NextSibling != null)
            {
                XmlNode nextDecoration = xmlDomHelper.GetPositionDecorationFromOuterDecoration(e.NextSibling);
                if (nextDecoration != null)
                {
                    int fragmentEndLine = Convert.ToInt32(e.Attributes["initialEndRow"].Value);
                    // If line which belongs to fragment is the same that belongs to next element we should not perform any
                    // indentation adjustment.
                    if (!(NodeEndsSameLineCurrentStarts(nextDecoration, fragmentEndLine)))
                    {
                        // We need to change line to fix the indentation, unless the fragment's
                        // own text has ended its line.
                        ChangeLineIfRequired();
                        // Indentation is the scope depth times IndentFactor; depth 2 with factor 3
                        // gives 3 * 2 = 6 columns.
                        Output.Indentation = xmlDomHelper.GetElementScopeAttributeValue(e) * Output.IndentFactor;
                    }
                }
            }
            else // If is the last one, we should change line anyway.
            {
                ChangeLineIfRequired();
            }
        }

        void ChangeLineIfRequired()
        {
            if (Output.LastPositionWritten.Second != 0)
            {
                Output.ChangeLine();
            }
        }

        private void PrintOriginalFileFragment(XmlNode e)
        {
            string originalFragment = GetOriginalFragment(e);

            TrackStartPrintingNode(e);
            // Not indented: the blanks before the fragment are the page's own, kept in it or in
            // the fragment before it.
            SetTargetInitialStartPosition();
            Output.WriteString(originalFragment);
            SetTargetInitialEndPosition();
        }

        protected void IndentIfStartingLine(int indentationCol)
        {
            // A second position of 0 means nothing has been written on the current line yet.
            if (Output.LastPositionWritten.Second == 0)
            {
                Output.WriteIndentation(indentationCol);
            }
        }

        protected static bool NodeEndsSameLineCurrentStarts(XmlNode decoration, int fragmentEndLine)
        {
            return fragmentEndLine == XmlDomFileLocationUtils.GetInitialStartLine(decoration);
        }

        /// <summary>
        /// Called after a spaces node has been visited
        /// </summary>
        /// <param name="node"></param>
        protected virtual void AdjustIndentationAfterSpaces(XmlNode node)
        {
        }
    }
}
