/*
 * Turns an enum value into display text, using its DescriptionAttribute if present and its
 * ToString form otherwise, and caches each result in one static dictionary shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Framework
{
	public static class EnumExtension
	{
		private static readonly Dictionary<Enum, string> _Descriptions;
		private static Dictionary<Enum, string> Descriptions
		{
			get
			{
				return _Descriptions;
			}
		}

		static EnumExtension()
		{
			_Descriptions = new Dictionary<Enum, string>();
		}

		public static string GetText(this Enum value)
		{
			string text;
			// The lock covers both the lookup and the add, so concurrent first calls for one value
			// cannot both insert it.
			lock (Descriptions)
			if (!Descriptions.TryGetValue(value, out text))
			{
				// A value with no named member, such as a flag combination, gives a null name and
				// falls to ToString.
				string name = Enum.GetName(value.GetType(), value);
				FieldInfo field = name != null ? value.GetType().GetField(name) : null;
				if (field != null && field.IsDefined(typeof(DescriptionAttribute), false))
				{
					var description = (DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];
					if (description != null)
						text = description.Description;
				}
				else
				{
					text = Enum.ToObject(value.GetType(), value).ToString();
				}
				Descriptions.Add(value, text);
			}
			return text;
		}
	}
}
