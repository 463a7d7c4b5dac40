/*
 * Marker attribute with no data or arguments; applying it is the whole signal.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	public class AggiornoRequiredArgumentAttribute : Attribute
	{
		public AggiornoRequiredArgumentAttribute()
		{
		}
	}
}
