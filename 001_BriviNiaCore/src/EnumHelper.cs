/*
 * Converts text to enum values case-insensitively, and lists every value of an enum type as a
 * typed list.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public static class EnumHelper
    {

        public static T ToEnum<T>(this String value)
        {
			return (T)Enum.Parse(typeof(T), value, true);
        }

		public static IEnumerable<T> EnumToList<T>()
		{
			Type enumType = typeof(T);

			Array enumValArray = Enum.GetValues(enumType);

			List<T> enumValList = new List<T>(enumValArray.Length);

			// Casting each value to int assumes the enum's underlying type is int.
			foreach (int val in enumValArray)
			{
				enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
			}

			return enumValList;
		}
    }
}
