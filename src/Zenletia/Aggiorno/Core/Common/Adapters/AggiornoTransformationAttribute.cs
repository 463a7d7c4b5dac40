using System;
using System.Reflection;

namespace Zenletia.Aggiorno.Core.Common.Adapters
{
	/// A custom attribute to store the Manifest Resource Name where the resource
	/// pointed by this attribute is stored.
	[AttributeUsage(AttributeTargets.Assembly)]
	public class AggiornoTransformationAttribute : Attribute
	{
		#region Fields
		private string manifestResourceName;
		#endregion

		#region Properties
		public string ManifestResourceName
		{
			get { return manifestResourceName; }
			set { manifestResourceName = value; }
		}
		#endregion

		#region Constructors
		public AggiornoTransformationAttribute(string manifestResourceName)
		{
			this.manifestResourceName = manifestResourceName;
		}
		#endregion
	}
}
