/*
 * Attribute that attaches a name to whatever it decorates; the name is fixed at construction and
 * is read-only afterwards.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	public class AggiornoArgumentNameAttribute : Attribute
	{
		private string name;

		public string Name
		{
			get { return name; }
		}

		public AggiornoArgumentNameAttribute(string name)
		{
			this.name = name;
		}
	}
}
