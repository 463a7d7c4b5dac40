/*
 * Reports textarea tags that lack a cols attribute, comparing tag and attribute names lower-cased.
 * The insert of cols with the configured value after the tag name is left to the base class.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.Transformers
{
    [Serializable]
    public class AddColsToTextArea : BaseAddMissingRequiredAttributeAdapter
	{
		protected override string AttributeName
		{
			get
			{
				return "cols";
			}
		}

		public static bool DetectSmell(XmlNode node)
		{
			bool hasColsAttribute = false;
			foreach(XmlAttribute attribute in node.Attributes)
			{
				hasColsAttribute |= attribute.Name.ToLower().Equals("cols");				
			}
			return node.LocalName.ToLower() == "textarea" && !hasColsAttribute;
		}

		public static bool Detect(XmlNode[] nodes)
		{
			return Detect(nodes, DetectSmell);
		}
	}
}
