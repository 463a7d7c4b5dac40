/*
 * Serializable options for the structural tidy transform. They add one flag, AddXhtmlDoctype, to
 * CommonOptions.
 */
using System;
using Zenletia.Aggiorno.Core.Common.Transformation;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	[AggiornoRequiredArgument]
	public class StructuralTidyArgs : CommonOptions
	{
		/// <summary>
		/// Defaults to true. ReadOnly and Browsable(false) on the property only affect designer
		/// display; the setter still accepts any value from code.
		/// </summary>
		private bool addXhtmlDoctype = true;

		[Category("DOCTYPE compliance")]
		[AggiornoArgumentName("AddXhtmlDoctype")]
		[Description("Make sure the page correctly declares its DOCTYPE as XHTML 1.0 Transitional. " +
			"All modern browsers require a correct DOCTYPE declaration in order to uniformly render a webpage. " +
			"NOTE: If DOCTYPE had not been correctly declared (or not declared at all), rendering behavior could be affected. " +
			"THIS OPTION CANNOT BE TOGGLED.")]
		[ReadOnly(true)]
		[DisplayName("Declare DOCTYPE")]
        [AggiornoRequiredArgument]
        [Browsable(false)]
		public bool AddXhtmlDoctype
		{
			get { return this.addXhtmlDoctype; }
			set { this.addXhtmlDoctype = value; }
		}

	}
}
