/*
 * Enum converter that keeps its enum type and carries helpers that map between enum members and
 * the text of their DescriptionAttribute, in both directions.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Zenletia.Aggiorno.Core.Common.Transformation
{
	public class EnumDescriptionTypeConverter : EnumConverter
	{
		private Type theEnumType;

		public EnumDescriptionTypeConverter(Type theEnumType)
			: base(theEnumType)
		{
			this.theEnumType = theEnumType;
		} 

		private static string GetDescriptionValueForEnum(Enum enumValue)
		{
			// The field is looked up by the value's ToString name, so only a value equal to a
			// single named member finds a field; a combined or undefined value finds none.
			FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());
            return GetDescriptionAttributeValue(fi);
		}

        private static string GetDescriptionAttributeValue(FieldInfo field)
        {
			// Only the first DescriptionAttribute is read; a field with none makes attributes[0]
			// throw IndexOutOfRangeException.
			object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			DescriptionAttribute attribute = (DescriptionAttribute)attributes[0];
			return attribute.Description;
        }

		private static Enum GetEnumValueFromDescription(Type enumType, string description)
		{
            // The public static declared fields of an enum type are exactly its members, so
            // value__ is skipped. The first member whose description matches exactly, case
            // included, is returned. Each member is read in turn, so a member without a
            // description makes the search throw.
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            { // Iterate all the static fields of the type.

                string fieldDescription = GetDescriptionAttributeValue(field);

                if (description == fieldDescription)
                {
					return (Enum)field.GetValue(null);

                }
            }

            return null; // Not found.

		}
	}
}
