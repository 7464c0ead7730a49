using System.Collections.Generic;

namespace Framework
{
	/// <summary>
	/// Defines a collection of type <see cref="System.Enum"/>.
	/// </summary>
	public static class EnumCollection
	{
		#region _Enums

		/// <summary>
		/// A collection of enum types and their values.
		/// </summary>
		private static readonly Dictionary<System.Type, List<System.Tuple<System.Enum, string>>> _Enums;

		/// <summary>
		/// Gets a collection of enum types and their values.
		/// </summary>
		private static Dictionary<System.Type, List<System.Tuple<System.Enum, string>>> Enums
		{
			get
			{
				return _Enums;
			}
		}

		#endregion _Enums

		#region ctor

		/// <summary>
		/// Initializes the EnumCollection class.
		/// </summary>
		static EnumCollection()
		{
			_Enums = new Dictionary<System.Type, List<System.Tuple<System.Enum, string>>>();
		}

		#endregion ctor

		#region ToList

		/// <summary>
		/// Converts a type to an IEnumerable collection of key value pairs.
		/// </summary>
		/// <param name="type">The type to convert.</param>
		/// <returns>A list of key value pairs.</returns>
		public static List<System.Tuple<System.Enum, string>> ToList(System.Type type)
		{
			// Any non-enum type, including a struct or class, is rejected here.
			if (!type.IsEnum)
				throw new System.InvalidCastException();

			// The list for each enum type is built once and then reused, so callers share and can
			// alter the same instance. The dictionary has no lock, so two threads seeing the same
			// new type can both reach Add, and the second throws.
			if (!Enums.ContainsKey(type))
			{
				var temp = new List<System.Tuple<System.Enum, string>>();
				// Values come in the order Enum.GetValues returns them, and names that share one
				// value each get their own entry.
				foreach (System.Enum item in System.Enum.GetValues(type))
					temp.Add(new System.Tuple<System.Enum, string>(item, item.GetText()));

				Enums.Add(type, temp);
			}

			return Enums[type];
		}

		/// <summary>
		/// Converts a strongly typed enum to an IEnumerable collection of key value pairs.
		/// </summary>
		/// <typeparam name="TEnum">The enum type to convert.</typeparam>
		/// <returns>A list of key value pairs.</returns>
		public static List<System.Tuple<System.Enum, string>> ToList<TEnum>()
		{
			return ToList(typeof(TEnum));
		}

		#endregion ToList
	}
}
