/*
 * Builds attribute data from a directive by reflection: each public string property with a
 * non-null value becomes an AttributeData named after the property.
 */
using System.Collections.Generic;
using System.Reflection;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	internal static class MatchingUtilityFunctions
	{
		internal static List<AttributeData> GetAttributeDataFromProperties (Directive current)
		{
			return new List<AttributeData> (
				IEnumerableUtils.Map<AttributeData, PropertyInfo> (
					IEnumerableUtils.FindAll<PropertyInfo> (current.GetType ().GetProperties (), delegate (PropertyInfo property) {
						// The value is read twice, once in this filter and once in the mapping.
						// Property order follows GetProperties, which is not guaranteed.
						return property.PropertyType == typeof(string) && property.GetValue (current, null) != null;
					}),
					delegate (PropertyInfo property) {
						return new AttributeData (property.Name, (string)property.GetValue (current, null));
					}));
		}
	}
}
