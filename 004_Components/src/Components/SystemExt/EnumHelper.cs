/*
 * Reflection helpers for an enum type T: listing members, parsing names and reading attributes
 * placed on members. Members are found as the public static fields of the enum type. Attribute
 * lookups go from a value to the field named by its ToString text, so GetDescriptionValues chains
 * GetNames, Parse and GetDescriptionValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Components.SystemExt
{
	public sealed class EnumHelper<T>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EnumHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IList<T> GetValues(Enum value)
		{
			List<T> list = new List<T>();
			// The Enum argument supplies only its type. Each field is parsed back by name and cast
			// to T, which throws unless that type is T.
			FieldInfo[] fields = value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public);
			for (int i = 0; i < fields.Length; i = checked(i + 1))
			{
				FieldInfo fieldInfo = fields[i];
				list.Add((T)Enum.Parse(value.GetType(), fieldInfo.Name, false));
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T Parse(string value)
		{
			// Name matching ignores case, and a name not in T throws.
			return (T)Enum.Parse(typeof(T), value, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IList<string> GetNames(Enum value)
		{
			FieldInfo[] fields = value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public);
			return fields.Select(fi => fi.Name).ToList<string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IList<string> GetDescriptionValues(Enum value)
		{
			IList<string> names = EnumHelper<T>.GetNames(value);
			return names.Select(name => EnumHelper<T>.GetDescriptionValue(EnumHelper<T>.Parse(name))).ToList<string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDescriptionValue(T value)
		{
			FieldInfo fieldInfo = null;
			if (value != null)
			{
				// A combined or undefined value prints as a list or a number with no matching
				// field, so the result is then empty.
				fieldInfo = value.GetType().GetField(value.ToString());
			}
			string result;
			if (fieldInfo != null)
			{
				DescriptionAttribute[] descriptions = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
				if (descriptions == null)
				{
					result = string.Empty;
				}
				else
				{
					if (descriptions.Length > 0)
					{
						// The first Description attribute wins, and a member without one yields
						// its own name.
						result = descriptions[0].Description;
					}
					else
					{
						result = value.ToString();
					}
				}
			}
			else
			{
				result = string.Empty;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasAttribute<TAttribute>(T value)
		{
			FieldInfo fieldInfo = null;
			if (value != null)
			{
				fieldInfo = value.GetType().GetField(value.ToString());
			}
			bool result;
			if (fieldInfo != null && fieldInfo.GetCustomAttribute(typeof(TAttribute), false) != null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TAttribute GetAttribute<TAttribute>(T value) where TAttribute : class
		{
			FieldInfo fieldInfo = null;
			if (value != null)
			{
				fieldInfo = value.GetType().GetField(value.ToString());
			}
			TAttribute result;
			if (fieldInfo != null)
			{
				TAttribute tAttribute = fieldInfo.GetCustomAttribute(typeof(TAttribute), false) as TAttribute;
				if (tAttribute != null)
				{
					result = tAttribute;
					return result;
				}
			}
			result = default(TAttribute);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryParseEnum<TEnum>(int enumValue, ref TEnum retVal)
		{
			retVal = default(TEnum);
			// Enum.IsDefined needs the enum's underlying type to be int here and throws otherwise.
			// retVal stays default when false is returned.
			bool result = Enum.IsDefined(typeof(TEnum), enumValue);
			if (result)
			{
				retVal = (TEnum)Enum.ToObject(typeof(TEnum), enumValue);
			}
			return result;
		}
	}
}
