using System;
using Zenletia.Aggiorno.Core.Common;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	/// <summary>
	/// Contains utility/helper methods to work with attributes.
	/// </summary>
	public static class AttributeUtilities
    {
        /// <summary>
        /// Locates the attribute of given type in an array returned by the Type.GetCustomAttributes
        /// method.
        /// </summary>
        /// <param name="attributeType">Attribute type to search.</param>
        /// <param name="customAttributeData">
        ///     The array of attributes returned by Type.GetCustomAttributes.
        /// </param>
        /// <returns>
        ///   <para>A SearchResult containing the instance of the attribute in the Value property cast to 
        ///   object. If no attribute is found then IsEmpty is set to True and Value is null.</para>
        ///   <para>You can use a cast to convert the value to your expected type.</para>
        /// </returns>
        public static SearchResult<object> LocateAttributeOfType(Type attributeType, object[] customAttributeData)
        {
            // Returns the first attribute whose type is attributeType or derives from it. A null
            // entry in the array throws on GetType. An empty array gives an empty result.
            return
                IEnumerableUtils.FindFirst(
                    customAttributeData, 
                     delegate(object o)
                     { return attributeType.IsAssignableFrom(o.GetType()); }
            );
        }
    }
}
