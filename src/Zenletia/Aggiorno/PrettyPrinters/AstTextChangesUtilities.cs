/*
 * Builds text changes that rewrite the attribute text inside a markup tag, and prints a node's
 * attributes back as source text. Positions come from a PositionDecoration child found under the
 * node's decs child. Its initialStartRow, initialStartCol, initialEndRow and initialEndCol
 * attributes mark the original tag. The replace, delete and insert factories all move the start
 * column past the tag name, so each change touches only the attribute area.
 * PrintAttributeReplacement gathers the plain attributes and the unknownAttribute entries and
 * writes them in that order, then ends the text with " /" when the node has no content children.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class AstTextChangesUtilities
    {
        /// <summary>
        /// One attribute as a name and value pair, whether it comes from a real XML attribute or
        /// from an unknownAttribute element.
        /// </summary>
        private class AttributeInfo
        {
            public string name;
            public string value;

            public AttributeInfo( string name, string value )
            {
                this.name = name;
                this.value = value;
            }
        }

    	/// <summary>
    	/// Narrows the decorated tag range to its attribute area. The start column moves past the
    	/// tag name plus one character, and the end column moves back one. For example, a tag "div"
    	/// with initialStartCol 10 and initialEndCol 40 gives columns 14 to 39. Each of the four
    	/// position attributes must be present and must parse as an int. Otherwise the indexer
    	/// yields null or int.Parse throws.
    	/// </summary>
    	private static T InitializeRangeChangeForNodeAttributes<T>( XmlNode positionDecorationNode, string nodeTagName, T change )
            where T : AbstractRangeChange
		{
			var initialStartLine = int.Parse( positionDecorationNode.Attributes["initialStartRow"].Value );
			var initialStartCol = int.Parse( positionDecorationNode.Attributes["initialStartCol"].Value );
			var initialEndLine = int.Parse( positionDecorationNode.Attributes["initialEndRow"].Value );
			var initialEndCol = int.Parse( positionDecorationNode.Attributes["initialEndCol"].Value );

			change.StartLine = initialStartLine;
			change.StartColumn = initialStartCol + nodeTagName.Length + 1;
			change.EndLine = initialEndLine;
			change.EndColumn = initialEndCol - 1;
			return change;
		}

        public static ReplaceChange CreateReplaceChangeForNodeAttributes( XmlNode positionDecorationNode, string replacementContent, string nodeTagName )
		{
			var result = new ReplaceChange { Content = replacementContent };
			return InitializeRangeChangeForNodeAttributes( positionDecorationNode, nodeTagName, result );
		}

        public static DeleteChange CreateDeleteChangeForNodeAttributes( XmlNode positionDecorationNode, string nodeTagName )
		{
            var result = new DeleteChange();
			return InitializeRangeChangeForNodeAttributes( positionDecorationNode, nodeTagName, result );
		}

        /// <summary>
        /// Places the insertion at the same column where the replace and delete ranges start, right
        /// after the tag name. Only the initial start row and start column are read.
        /// </summary>
        public static InsertChange CreateInsertChangeForNewAttribute( XmlNode positionDecorationNode, string insertContent, string nodeTagName )
		{
			var initialStartLine = int.Parse( positionDecorationNode.Attributes["initialStartRow"].Value );
			var initialStartCol = int.Parse( positionDecorationNode.Attributes["initialStartCol"].Value );

			var result = new InsertChange { Content = insertContent };
			result.Line = initialStartLine;
			result.Column = initialStartCol + nodeTagName.Length + 1;
			return result;
		}

		/// <summary>
		/// Lazily yields the real attributes first, skipping namespace declarations (those in the
		/// standard xmlns namespace URI). It then yields each unknownAttributes/unknownAttribute
		/// child, reading its own name and value attributes.
		/// </summary>
		private static IEnumerable<AttributeInfo> GetNodeAttributes( XmlNode node )
		{
			foreach ( XmlAttribute attribute in node.Attributes )
			{
				if ( attribute.NamespaceURI != "http://www.w3.org/2000/xmlns/" )
				{
					yield return new AttributeInfo( attribute.Name, attribute.Value );
				}
			}

			foreach ( XmlElement e in node.SelectNodes( "*[name()='unknownAttributes']/*[name()='unknownAttribute']" ) )
			{
				yield return new AttributeInfo( e.Attributes["name"].Value, e.Attributes["value"].Value );
			}
		}

        public static string PrintAttributeReplacement( XmlNode node )
        {
            //This method handles AST nodes
            var sb = new StringBuilder();
            foreach ( AttributeInfo attribute in GetNodeAttributes( node ) )
            {
                // The marker name writes the value alone, and the marker value writes the name
                // alone as a bare attribute. The name test comes first, so an entry with both
                // markers writes only its value.
                if ( attribute.name == "@@@@AISNullName" )
                {
                    sb.Append( ' ' );
                    sb.Append( attribute.value );
                }
                else if ( attribute.value == "@@@@AISNullValue" )
                    {
                        sb.Append( ' ' );
                        sb.Append( attribute.name );
                    }
                else
                {
                    // Values are written as stored, between single quotes where the value holds a
                    // double quote, as it was quoted in the page.
                    string quote = attribute.value.Contains( "\"" ) ? "'" : "\"";
                    sb.Append( string.Format( " {0}={2}{1}{2}", attribute.name, attribute.value, quote ) );
                }
            }

            // " /" is appended only when position info exists, NodeHasClosingTagInfo holds, and
            // the node has no child elements apart from decs and unknownAttributes.
            var positionDecorationNode = node.SelectSingleNode( "*[name()='decs']/*[name()='PositionDecoration']" );

            if ( positionDecorationNode != null
                && NodeHasClosingTagInfo( positionDecorationNode )
                && node.SelectNodes( "*[name() != 'decs' and name() != 'unknownAttributes']" ).Count == 0 )
            {
                sb.Append( " /" );
            }

            return sb.ToString();
        }

		public static XmlNode GetPositionDecorationFromNode( XmlNode node )
		{
			var positionDecorationNode = node.SelectSingleNode("*[name()='decs']/*[name()='PositionDecoration']");
			// Callers that need positions fail fast with InvalidOperationException when the
			// decoration is absent.
			if (positionDecorationNode == null)
			{
					throw new System.InvalidOperationException("ExtractStyle transformation requires position information");
			}
			return positionDecorationNode;
		}

        public static bool NodeHasClosingTagInfo( XmlNode n )
        {
            // The result is true when the node has attributes and either final end attribute is
            // missing. It is also true when both final end values equal the initial end values.
            // Once both final attributes exist, initialEndCol and initialEndRow must exist too,
            // because their Value is read.
            return n.Attributes != null
                && (n.Attributes["finalEndCol"] == null 
                   || n.Attributes["finalEndRow"] == null
                   || n.Attributes["finalEndCol"] != null
                      && n.Attributes["finalEndRow"] != null
                      && (n.Attributes["initialEndCol"].Value == n.Attributes["finalEndCol"].Value
                          && n.Attributes["initialEndRow"].Value == n.Attributes["finalEndRow"].Value));
        }
    }
}
