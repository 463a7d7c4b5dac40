/*
 * Holds the alternate text the user supplies for the alt-text fix. The property is published under
 * the argument name attributeValue, the same key the base adapter reads from the context's
 * GenAttributes. It starts as an empty string.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
using System.Xml.Serialization;

namespace Zenletia.Aggiorno.Transformers
{
	[AggiornoRequiredArgument]
	public class AddAltTextToImageArgs : BaseTransformationArgs
	{
		private string alternateText = string.Empty;
		[AggiornoArgumentName("attributeValue")]
		[AggiornoArgumentDescription("Alternate Text")]
		[AggiornoArgumentDefaultValue("")]
		[AggiornoRequiredArgument]
		[System.ComponentModel.DisplayName("Alternate Text")]
		[System.ComponentModel.Description("Alternate Text")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string AlternateText
		{
			get
			{
				return alternateText;
			}
			set
			{
				alternateText = value;
			}
		}
	}
}
