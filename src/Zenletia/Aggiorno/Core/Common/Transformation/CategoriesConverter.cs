/*
 * Type converter that turns a string array into one string by writing each item followed by a
 * semicolon; every other value or target type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	public class CategoriesConverter : TypeConverter
	{
		private const string CategorySeparator = ";";

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			object result = null;
			Type valueType = value != null ? value.GetType() : null;
			// Both the target type and the value's runtime type are checked, so only string[] to
			// string takes the custom path; a null value always falls through to the base.
			if (destinationType != null && destinationType.Equals(typeof(string)) && valueType != null 
				&& valueType.IsArray && valueType.HasElementType && valueType.GetElementType().Equals(typeof(string)))
			{
				string[] arrayValue = value as string[];
				System.Text.StringBuilder strResult = new System.Text.StringBuilder();
				// Every item gets a trailing separator, the last one included: {"a","b"} gives
				// "a;b;", and an empty array gives "".
				foreach(string item in arrayValue)
				{
					strResult.Append(item);
					strResult.Append(CategorySeparator);
				}
				result = strResult.ToString();
			}
			else
			{
				result = base.ConvertTo(context, culture, value, destinationType);
			}
			return result;
		}
	}
}
