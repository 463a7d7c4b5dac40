/*
 * Defines an attribute that carries a single description string, given at construction and
 * readable or replaceable later through its property.
 */
namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	using System;

	public class AggiornoArgumentDescriptionAttribute : Attribute
	{
		/// <summary>
		/// Holds the text as given; null is stored without any check.
		/// </summary>
		string description;
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}
		public AggiornoArgumentDescriptionAttribute(string description)
		{
			this.description = description;
		}
	}
}
