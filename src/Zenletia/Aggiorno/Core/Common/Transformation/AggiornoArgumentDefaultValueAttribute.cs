/*
 * Attribute that attaches a default value, held as a string, to whatever it decorates; the
 * constructor sets the value and the property can change it later.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	public class AggiornoArgumentDefaultValueAttribute : Attribute
	{
		private string defaultValue;
		public string DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}

		public AggiornoArgumentDefaultValueAttribute(string defaultValue)
		{
			this.defaultValue = defaultValue;
		}
	}
}
