/*
 * Reports textarea tags that have no rows attribute, with tag and attribute names compared
 * lower-cased. The shared base class inserts rows with the configured value right after the tag
 * name.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	public class AddRowsToTextArea : BaseAddMissingRequiredAttributeAdapter
	{
		protected override string AttributeName
		{
			get
			{
				return "rows";
			}
		}

		public static bool DetectSmell(XmlNode node)
		{
			bool hasRowsAttribute = false;
			foreach (XmlAttribute attribute in node.Attributes)
			{
				hasRowsAttribute |= attribute.Name.ToLower().Equals("rows");
			}
			return node.LocalName.ToLower() == "textarea" && !hasRowsAttribute;
		}

		public static bool Detect(XmlNode[] nodes)
		{
			return Detect(nodes, DetectSmell);
		}
	}
}
