using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BrivoRia.Core.Utils
{
	/// <summary>
	/// Builds a T from a storage entity or query row: every public settable property of T takes the
	/// value of the source's property or field of the same name, or of the name its
	/// DataBasePropertyName attribute gives. Properties the source lacks keep T's default.
	/// </summary>
	public static class BasicConverter<T>
	{
		private static readonly Dictionary<Type, List<KeyValuePair<PropertyInfo, MemberInfo>>> maps =
			new Dictionary<Type, List<KeyValuePair<PropertyInfo, MemberInfo>>>();

		/// <summary>
		/// Returns default(T) for a null source.
		/// </summary>
		public static T Convert(object source)
		{
			if (source == null)
				return default(T);

			var result = (T)Activator.CreateInstance(typeof(T), true);
			foreach (var pair in GetMap(source.GetType()))
			{
				var value = pair.Value is PropertyInfo
					? ((PropertyInfo)pair.Value).GetValue(source, null)
					: ((FieldInfo)pair.Value).GetValue(source);
				object converted;
				if (TryChangeType(value, pair.Key.PropertyType, out converted))
					pair.Key.SetValue(result, converted, null);
			}
			return result;
		}

		private static List<KeyValuePair<PropertyInfo, MemberInfo>> GetMap(Type sourceType)
		{
			lock (maps)
			{
				List<KeyValuePair<PropertyInfo, MemberInfo>> map;
				if (maps.TryGetValue(sourceType, out map))
					return map;

				map = new List<KeyValuePair<PropertyInfo, MemberInfo>>();
				foreach (var target in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (target.GetSetMethod() == null || target.GetIndexParameters().Length > 0)
						continue;
					var attribute = target.GetCustomAttributes(typeof(DataBasePropertyNameAttribute), true)
						.OfType<DataBasePropertyNameAttribute>().FirstOrDefault();
					MemberInfo member = FindMember(sourceType, attribute != null ? attribute.Name : target.Name);
					if (member == null && attribute != null)
						member = FindMember(sourceType, target.Name);
					if (member != null)
						map.Add(new KeyValuePair<PropertyInfo, MemberInfo>(target, member));
				}
				maps[sourceType] = map;
				return map;
			}
		}

		private static MemberInfo FindMember(Type sourceType, string name)
		{
			var property = sourceType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (property != null && property.GetGetMethod() != null && property.GetIndexParameters().Length == 0)
				return property;
			return sourceType.GetField(name, BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>
		/// A null value goes only to a type that can hold null; numbers, enums and nullables are
		/// converted between each other; other mismatched types are skipped.
		/// </summary>
		private static bool TryChangeType(object value, Type targetType, out object result)
		{
			result = null;
			var underlying = Nullable.GetUnderlyingType(targetType);
			if (value == null)
				return !targetType.IsValueType || underlying != null;
			if (targetType.IsInstanceOfType(value))
			{
				result = value;
				return true;
			}

			var target = underlying ?? targetType;
			try
			{
				if (target.IsEnum)
				{
					result = value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
					return true;
				}
				if (target == typeof(string))
				{
					result = value.ToString();
					return true;
				}
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
				{
					result = System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
					return true;
				}
			}
			catch (FormatException)
			{
			}
			catch (InvalidCastException)
			{
			}
			catch (OverflowException)
			{
			}
			return false;
		}
	}
}
