/*
 * Carries the row count for the rows fix under the argument name attributeValue, which the base
 * class reads and converts with ToString, so 12 becomes rows="12". The field defaults to 0.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
namespace Zenletia.Aggiorno.Transformers
{
	[AggiornoRequiredArgument]
	public class AddRowsToTextAreaArgs : BaseTransformationArgs
	{
		private int rows;
		[AggiornoArgumentName("attributeValue")]
		[AggiornoArgumentDescription("Rows")]
		[AggiornoArgumentDefaultValue("")]
		[AggiornoRequiredArgument]
		[System.ComponentModel.DisplayName("Rows")]
		[System.ComponentModel.Description("Text Area Rows")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public int Rows
		{
			get
			{
				return rows;
			}
			set
			{
				rows = value;
			}
		}
	}
}
