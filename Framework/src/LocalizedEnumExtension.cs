/*
 * Looks up culture-specific enum text. Each culture name maps to its own value-to-text dictionary,
 * which is filled on first request from the LocalizedDescriptionAttribute whose CultureName
 * matches. When no attribute matches, it falls back to EnumExtension.GetText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Framework
{
	public static class LocalizedEnumExtension
	{
		private static readonly Dictionary<string, Dictionary<Enum, string>> _Descriptions;
		private static Dictionary<string, Dictionary<Enum, string>> Descriptions
		{
			get
			{
				return _Descriptions;
			}
		}

		static LocalizedEnumExtension()
		{
			_Descriptions = new Dictionary<string, Dictionary<Enum, string>>();
		}

		public static string GetText(this Enum value, string cultureName)
		{
			Dictionary<Enum, string> dictionary;
			// An inner dictionary is created the first time a culture name is seen; a null
			// cultureName makes TryGetValue throw ArgumentNullException.
			lock (Descriptions)
			if (!Descriptions.TryGetValue(cultureName, out dictionary))
			{
				dictionary = new Dictionary<Enum, string>();
				Descriptions.Add(cultureName, dictionary);
			}
		
			
			string text;
			// Both steps lock the outer dictionary, so every inner dictionary is guarded by that
			// same lock.
			lock (Descriptions)
			if (!dictionary.TryGetValue(value, out text))
			{
				text = GetDescription(value, cultureName);
				dictionary.Add(value, text);
			}
			return text;
		}

		private static string GetDescription(Enum value, string cultureName)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			if (field != null && field.IsDefined(typeof(LocalizedDescriptionAttribute), false))
			{
				var attributes = field.GetCustomAttributes(typeof(LocalizedDescriptionAttribute), false) as LocalizedDescriptionAttribute[];
				if (attributes != null && attributes.Length > 0)
				{
					for (int i = 0; i < attributes.Length; i++)
					{
						// Culture names are compared exactly, so "en" does not match an attribute
						// for "en-US".
						if (attributes[i].CultureName == cultureName)
							return attributes[i].Description;
					}
				}

			}
			return EnumExtension.GetText(value);
		}
	}
}
