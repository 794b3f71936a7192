using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// This is a common class that is used by many enumerations to handle
	/// getting a human readable friendly text from the type, it supports
	/// the <see cref="DescriptionAttribute"/> custom attribue that allows
	/// defining a human readable friendly text
	/// </summary>
	public sealed class EnumHelper
	{
		/// <summary>
		/// Private constructor, cannot create an instance
		/// </summary>
		private EnumHelper()
		{
		}

		/// <summary>
		/// Return description of a specified enumeration value.
		/// </summary>
		/// <param name="value">value to return description for</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		public static string GetDescription(Enum value)
		{
			// A value can have several names (other spellings that callers use); the first name
			// that carries a description gives it.
			foreach (System.Reflection.FieldInfo field in value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.GetValue(null).Equals(value) && field.IsDefined(typeof(DescriptionAttribute), false))
					return ((DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description;
			// The lookup goes by the value's name, so a combined flags value or a number with no
			// defined member finds no field and GetField returns null, which makes this line
			// throw.
			DescriptionAttribute[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

			if (attributes != null && attributes.Length > 0)
				return attributes[0].Description;
			// With no DescriptionAttribute the member name itself is the text.
			return value.ToString();
		}

		/// <summary>
		/// Return list of descriptions for specified flagged enumeration values. Optionally exclude the zero value enumerated value.
		/// </summary>
		/// <typeparam name="T">enumeration type</typeparam>
		/// <param name="value">value to return description for</param>
		/// <param name="alwaysExcludeZeroValue">true to exclude enumeration value equal to zero</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		/// <remarks>Assumes that each flagged enumeration value is defined by succesive doubling (i.e. each successive value greater than half the previous value.)</remarks>
		public static string GetDescriptionFlags<T>(T value, bool alwaysExcludeZeroValue) where T: Enum
		{
		 	string retVal = "";
			T testValue;
			// Parsing "0" works even when the type defines no zero member, so zeroVal always
			// exists.
			T zeroVal = (T) Enum.Parse(typeof(T), "0");
			
			// Descriptions come out in declaration-value order, not bit order, and a member
			// combining several bits is listed whenever all its bits are set. For example, A=1,
			// B=2, AB=3 with value 3 gives "A B AB".
			// Each value once, however many names it has.
			foreach (T currentValue in System.Linq.Enumerable.Distinct(ToList<T>()))
			{
				// HasFlag(0) is true for any value, so a zero member would otherwise show up in
				// every result. It is listed only when the value itself is zero and exclusion is
				// off.
				if ((int)(object)currentValue == (int)(object)zeroVal)
				{
					if (alwaysExcludeZeroValue || (int)(object)currentValue != (int)(object)value)
						continue;
				}

				testValue = currentValue;
				if (value.HasFlag(testValue))
				{
					// No space is added before the first description. A description that is only
					// whitespace leaves retVal looking empty, so the next one gets no separator
					// either.
					if (!String.IsNullOrWhiteSpace(retVal)) {
						retVal += " ";
					}
					retVal += GetDescription(testValue);
				}
			}

			// An empty string means no member matched, for example a value of zero when zero is
			// excluded.
			return retVal;
		}

		/// <summary>
		/// Return list of descriptions for specified flagged enumeration values.
		/// </summary>
		/// <typeparam name="T">enumeration type</typeparam>
		/// <param name="value">value to return description for</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		/// <remarks>Assumes that each flagged enumeration value is defined by succesive doubling (i.e. each successive value greater than half the previous value.)</remarks>
		public static string GetDescriptionFlags<T>(T value) where T: Enum
		{
			return GetDescriptionFlags<T>(value, false);
		}

		/// <summary>
		/// Return list of descriptions for specified flagged enumeration values. Optionally exclude the zero value enumerated value.
		/// </summary>
		/// <typeparam name="T">enumeration type</typeparam>
		/// <param name="value">value to return description for</param>
		/// <param name="order">name will be appended in this order</param>
		/// <param name="delim">delimeter between names</param>
		/// <param name="alwaysExcludeZeroValue">true to exclude enumeration value equal to zero</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		/// <remarks>Assumes that each flagged enumeration value is defined by succesive doubling (i.e. each successive value greater than half the previous value.)</remarks>
		public static string GetDescriptionFlags<T>(T value, IList<T> order, string delim, bool alwaysExcludeZeroValue) where T: Enum
		{
		 	string retVal = "";

			T zeroVal = (T) Enum.Parse(typeof(T), "0");
			// Only members listed in order are tested, in that order, so set bits missing from
			// order are dropped from the text. A duplicate entry in order is printed twice.
			foreach (T currentValue in order)
			{
				// The zero rule is the same as in the overload without order: zero is kept only
				// when value is itself zero and exclusion is off.
				if ((int)(object)currentValue == (int)(object)zeroVal)
				{
					if (alwaysExcludeZeroValue || (int)(object)currentValue != (int)(object)value)
						continue;
				}

				if (value.HasFlag(currentValue))
				{
					if (!String.IsNullOrWhiteSpace(retVal)) {
						// delim is only placed between descriptions, never at the start or end.
						retVal += delim;
					}
					retVal = retVal + GetDescription(currentValue);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Return list of descriptions for specified flagged enumeration values.
		/// </summary>
		/// <param name="value">value to return description for</param>
		/// <param name="order">name will be appended in this order</param>
		/// <param name="delim">delimeter between names</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		/// <remarks>Assumes that each flagged enumeration value is defined by succesive doubling (i.e. each successive value greater than half the previous value.)</remarks>
		public static string GetDescriptionFlags<T>(T value, IList<T> order, string delim) where T: Enum
		{
			return GetDescriptionFlags<T>(value, order, delim, false);
		}

		/// <summary>
		/// Return list of descriptions for specified flagged enumeration values.
		/// </summary>
		/// <typeparam name="T">enumeration type</typeparam>
		/// <param name="value">value to return description for</param>
		/// <param name="order">name will be appended in this order</param>
		/// <returns>returns the description of the specified enumeration value</returns>
		/// <remarks>Assumes that each flagged enumeration value is defined by succesive doubling (i.e. each successive value greater than half the previous value.)</remarks>
		public static string GetDescriptionFlags<T>(T value, IList<T> order) where T: Enum
		{
			return GetDescriptionFlags(value, order, ", ");
		}

		/// <summary>
		/// Return list of enumeration values that represent an enumeration type.
		/// </summary>
		/// <typeparam name="T">enumeration type</typeparam>
		/// <returns>returned enumerable object of enumerations </returns>
		public static IEnumerable<T> ToList<T>() where T: Enum
		{
			Type enumType = typeof(T);

			// The generic constraint already makes T an enumeration, so this check holds for every
			// T that compiles.
			if (enumType.BaseType != typeof(System.Enum))
				throw new ArgumentException("T must be of type System.Enum");

			Array enumValArray = Enum.GetValues(enumType);

			List<T> enumValList = new List<T>(enumValArray.Length);

			// Each element is unboxed as int, so enumerations with another underlying type fail
			// here with an InvalidCastException.
			foreach (int val in enumValArray)
			{
				// Round-tripping through text yields a T without a generic cast. Values that
				// several members share appear once per member, as Enum.GetValues returns them.
				enumValList.Add((T) Enum.Parse(enumType, val.ToString()));
			}

			return enumValList;
		}

		/// <summary>
		/// Return the enumerated value matching the incoming desctription
		/// </summary>
		/// <param name="description"></param>
		/// <param name="enumType"></param>
		/// <returns></returns>
		public static System.Enum GetValue(string description, System.Type enumType)
		{
			foreach (System.Enum item in Enum.GetValues(enumType))
			{
				// The match is an ordinal, case-sensitive, full-string comparison against the
				// description or, where there is no DescriptionAttribute, the member name. The
				// first member that matches is returned.
				if (GetDescription(item).CompareTo(description) == 0)
				{
					return item;
				}
			}
			// A description that matches no member is reported as an argument error naming the
			// type.
			throw new ArgumentException(string.Format("Value {0} not found for type {1} ", description, enumType), "description");
		}
	}
}
