/*
 * Carries the column count for the cols fix under the argument name attributeValue. The base class
 * turns it into attribute text with ToString, so 40 becomes cols="40". The int field defaults to
 * 0.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
namespace Zenletia.Aggiorno.Transformers
{
	[AggiornoRequiredArgument]
	public class AddColsToTextAreaArgs : BaseTransformationArgs
	{
		private int cols;
		[AggiornoArgumentName("attributeValue")]
		[AggiornoArgumentDescription("Columns")]
		[AggiornoArgumentDefaultValue("")]
		[AggiornoRequiredArgument]
		[System.ComponentModel.DisplayName("Columns")]
		[System.ComponentModel.Description("Text Area Columns")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public int Cols
		{
			get
			{
				return cols;
			}
			set
			{
				cols = value;
			}
		}
	}
}
