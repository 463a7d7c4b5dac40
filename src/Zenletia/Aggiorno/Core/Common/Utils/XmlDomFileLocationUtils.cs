using System;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Schemas;

using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	/// <summary>
	/// Position helpers for decorated nodes. Row and column values are kept as attribute strings
	/// and parsed on demand, so a missing attribute throws.
	/// </summary>
	public static class XmlDomFileLocationUtils
	{
		/// <summary>
		/// Built once and shared by every method, so all XPath prefixes here resolve against the
		/// Aggiorno schema mappings.
		/// </summary>
		private static readonly XmlNamespaceManager nsManager = NSManagerFactory.CreateAggiornoSchemasNSManager(new NameTable());

		public static XmlElement GetPositionDecorationFromNode(XmlNode e)
		{
			return (XmlElement)e.SelectSingleNode("./xht:decs/xht:PositionDecoration", nsManager);
		}

        public static XmlElement GetOriginalPositionDecorationFromNode(XmlNode e)
        {
            return (XmlElement)e.SelectSingleNode("./xht:decs/deco:OriginalPositionDecoration/xht:PositionDecoration", nsManager);
        }
        
		/// <summary>
		/// Finds the last position for all the nodes included inside the page placeholder.
		/// The last position is determined by examining all the nodes recursively until a
		/// node with no children is found.  The second node in the Pair has the value of
        /// the column plus one (1) so it can be used as is.
		/// </summary>
		/// <param name="originalElement">The initial page node.</param>
        /// <returns>Returns the last position of the page place holder.</returns>
		public static Pair<string,string> FindLastPositionForNode(XmlElement originalElement)
		{
            return FindDeepestNodePosition(originalElement, false);
		}

        /// <summary>
        /// Finds the deepest position for all the nodes included inside the page placeholder.
        /// The last position is determined by examining all the nodes recursively until a
        /// node with no children is found.  The second node in the Pair has the value of
        /// the column plus one (1) so it can be used as is.
        /// </summary>
        /// <param name="originalElement">The initial page node.</param>
        /// <returns>Returns the last position of the page place holder.</returns>
        public static Pair<string, string> FindDeepestNodePosition(XmlElement originalElement)
        {
            return FindDeepestNodePosition(originalElement, true);
        }

        /// <summary>
        /// Finds the deepest/lowest position for a given node.  If recursion is specified then
        /// this method will recursively navigate the tree until the deepest position is found.
        /// </summary>
        /// <param name="originalElement">The node to evaluate for location (in the original file).</param>
        /// <param name="recursive">true indicates recursively step all child nodes; false indicates
        ///   evaluate the current node only.</param>
        /// <returns>Returns the deepest/lowest node position in the original file.</returns>
        /// <remarks>This method uses recursion and two levels of ternary evaluation... so 
        ///   continue to read carefully!</remarks>
        static Pair<string,string> FindDeepestNodePosition(XmlNode originalElement, bool recursive)
        {
            Pair<string, string> position;

            XmlElement decoration = GetPositionDecorationFromNode(originalElement);
            // An element without an end tag has no final position of its own, so its extent is
            // taken from its rightmost positioned child.
            bool hasNoEndTagDecoration = originalElement.SelectSingleNode("xht:decs/deco:NonClosedTagDecoration", nsManager) != null;
            if (hasNoEndTagDecoration)
            {
                XmlElement childElement = GetRightmostChildNode(originalElement);
                // When not recursing, or when there is no positioned child, the element's own
                // initial end is used. This is null if that is missing, and throws if the element
                // has no PositionDecoration at all.
                if (recursive && childElement != null)
                {
                    position = FindDeepestNodePosition(childElement, recursive);
                }
                else
                {
                    position = decoration.Attributes["initialEndRow"] != null ?
                                new Pair<string, string>(decoration.Attributes["initialEndRow"].Value,
                                                              decoration.Attributes["initialEndCol"].Value) :
                                                              null;
                }
            }
            else
            {
               // A closed element ends at its closing tag, using the final end when recorded and
               // the initial end otherwise.
               position = decoration.Attributes["finalEndRow"] != null ?
                 new Pair<string, string>(decoration.Attributes["finalEndRow"].Value,
                                                  decoration.Attributes["finalEndCol"].Value) :
               new Pair<string, string>(decoration.Attributes["initialEndRow"].Value,
                                                decoration.Attributes["initialEndCol"].Value);
            }
            return position;
        }

        private static XmlElement GetRightmostChildNode(XmlNode element)
        {
            // Spaces nodes and children without a PositionDecoration are skipped, so trailing
            // whitespace never decides the last position.
            return (XmlElement)element.SelectSingleNode("*[local-name(.) != 'Spaces' and xht:decs/xht:PositionDecoration][last()]", nsManager);
        }

        /// <summary>
        /// Creates an OriginalFileFragment from specified placeholder content.
        /// </summary>
        /// <param name="placeholderContent">The placeholder content (i.e. the entire <MasterPageBodyTag> element
        /// that might include many nested tags).</param>
        /// <param name="slaveDocument">The document that is being evaluated (i.e. the slave document that declares the MasterPage directive).</param>
        /// <returns>Returns an OriginalFileFragment XmlNode.</returns>
        public static XmlNode CreateOriginalFileFragmentFromInnerNodes(XmlNode placeholderContent, XmlDocument slaveDocument)
        {
            XmlNode fragmentNode = null;
            if (placeholderContent is XmlElement)
            {
                XmlElement placeholderDecoration = GetPositionDecorationFromNode(placeholderContent);
                XmlElement originalFileFragment = slaveDocument.CreateElement("OriginalFileFragment", "urn:special.ais");
                originalFileFragment.SetAttribute("fileName", slaveDocument.DocumentElement.Attributes["fileName"].Value);

                // The fragment begins one column past the end of the placeholder's opening tag.
                // For example, an opening tag ending at column 20 gives a start column of 21.
                int initialStartCol = Int32.Parse(placeholderDecoration.Attributes["initialEndCol"].Value) + 1;
                originalFileFragment.SetAttribute("initialStartCol", initialStartCol.ToString());

                originalFileFragment.SetAttribute("initialStartRow", placeholderDecoration.Attributes["initialEndRow"].Value);

                int initialEndRow = Int32.Parse(placeholderDecoration.Attributes["finalStartRow"].Value);
                int initialEndCol = Int32.Parse(placeholderDecoration.Attributes["finalStartCol"].Value);
                // The fragment ends one column before the closing tag starts. A closing tag at
                // column 1 means the content ended on the previous row, so that row is used with
                // Int32.MaxValue as "to end of line".
                if (initialEndCol != 1)
                {
                    initialEndCol--;
                }
                else
                {
                    initialEndCol = Int32.MaxValue;
                    initialEndRow--;
                }

                originalFileFragment.SetAttribute("initialEndRow", initialEndRow.ToString());
                originalFileFragment.SetAttribute("initialEndCol", initialEndCol.ToString());


                fragmentNode = originalFileFragment;
            }
            return fragmentNode;
        }

        /// <summary>
        /// Unlike CreateOriginalFileFragmentFromInnerNodes, this spans the whole placeholder,
        /// opening tag included. Returns null for non-element input.
        /// </summary>
        public static XmlNode CreateOriginalFileFragmentFromNode(XmlNode placeholderContent, XmlDocument slaveDocument)
        {
            XmlNode fragmentNode = null;
            if (placeholderContent is XmlElement)
            {
                XmlElement placeholderDecoration = GetPositionDecorationFromNode(placeholderContent);
                XmlElement originalFileFragment = slaveDocument.CreateElement("OriginalFileFragment", "urn:special.ais");
                originalFileFragment.SetAttribute("fileName", slaveDocument.DocumentElement.Attributes["fileName"].Value);

                originalFileFragment.SetAttribute("initialStartCol", placeholderDecoration.Attributes["initialStartCol"].Value);
                originalFileFragment.SetAttribute("initialStartRow", placeholderDecoration.Attributes["initialStartRow"].Value);

                // Throws if no end position can be found, since FindLastPositionForNode can return
                // null.
                Pair<string,string> lastPosition = FindLastPositionForNode((XmlElement)placeholderContent);
                originalFileFragment.SetAttribute("initialEndRow", lastPosition.First);
                originalFileFragment.SetAttribute("initialEndCol", lastPosition.Second);


                fragmentNode = originalFileFragment;
            }
            return fragmentNode;
        }

        /// <summary>
        /// Whether any final position exists is judged only by finalStartRow. The other final
        /// attributes are assumed present whenever it is.
        /// </summary>
        private static bool HasFinalStartLine(XmlNode decoration)
        {
            return decoration.Attributes["finalStartRow"] != null;
        }

        public static int GetFinalEndColumn(XmlNode decoration)
        {
            //Ensure if the final line position is missing, we ask for the initial end col
            return HasFinalStartLine(decoration) ? GetAttributeIntValue(decoration, "finalEndCol") : GetInitialEndColumn(decoration);
        }

        public static int GetFinalEndLine(XmlNode decoration)
        {
            //Ensure if the final line position is missing, we ask for the initial end line
            return HasFinalStartLine(decoration) ? GetAttributeIntValue(decoration, "finalEndRow") : GetInitialEndLine(decoration);
        }

        public static int GetFinalStartColumn(XmlNode decoration)
        {
            //Ensure if the final line is missing, we ask for the initial start col
            return HasFinalStartLine(decoration) ? GetAttributeIntValue(decoration, "finalStartCol") : GetInitialStartColumn(decoration);
        }

        public static int GetFinalStartLine(XmlNode decoration)
        {
            //Ensure if the final line position is missing, we ask for the initial start line
            return HasFinalStartLine(decoration) ? GetAttributeIntValue(decoration, "finalStartRow") : GetInitialStartLine(decoration);
        }

        public static int GetInitialEndColumn(XmlNode decoration)
        {
            return GetAttributeIntValue(decoration, "initialEndCol");
        }

        public static int GetInitialEndLine(XmlNode decoration)
        {
            return GetAttributeIntValue(decoration, "initialEndRow");
        }

        public static int GetInitialStartColumn(XmlNode decoration)
        {
            return GetAttributeIntValue(decoration, "initialStartCol");
        }

        public static int GetInitialStartLine(XmlNode decoration)
        {
            return GetAttributeIntValue(decoration, "initialStartRow");
        }

        public static int GetAttributeIntValue(XmlNode decoration, string attributeName)
        {
            // Throws if the attribute is missing or is not an integer.
            return int.Parse(decoration.SelectSingleNode(string.Format("@{0}", attributeName)).Value);
        }

        public static bool HasSourceFileNameFromDecorations(XmlNode placeHolder)
        {
            return GetSourceFileNameAttribute(placeHolder) != null;
        }

        public static string GetSourceFileNameFromDecorations(XmlNode placeHolder)
        {
            return GetSourceFileNameAttribute(placeHolder).Value;
        }

        private static XmlNode GetSourceFileNameAttribute(XmlNode placeHolder)
        {
            // The source file name is the Value of the Parameter named sourceFileName inside the
            // TransformationParametersDecoration.
            return placeHolder.SelectSingleNode("xht:decs/deco:TransformationParametersDecoration/deco:Parameter[@Name='sourceFileName']/@Value", nsManager);
        }

        public static void SetCurrentFilePathToLogger(XmlDocument doc, MessagingManager messagingManager)
        { 
            // The logger's current path is left unchanged when the document records no source file
            // name.
            if(XmlDomFileLocationUtils.HasSourceFileNameFromDecorations(doc.DocumentElement))
            {
                messagingManager.CurrentFilePath = XmlDomFileLocationUtils.GetSourceFileNameFromDecorations(doc.DocumentElement);            
            }
        }
    }
}
