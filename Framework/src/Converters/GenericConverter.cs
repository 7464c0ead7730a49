using System.ComponentModel;

namespace Framework.Converters
{
	/// <summary>
	/// Defines a converter that converts between generic types.
	/// </summary>
	public sealed class GenericConverter
	{
		#region Convert<T, E>

		/// <summary>
		/// Converts a value of one type to a value of another type.
		/// </summary>
		/// <typeparam name="T">The destination type.</typeparam>
		/// <typeparam name="E">The source type.</typeparam>
		/// <param name="enumValue">An enumerated type value that specifies the source value.</param>
		/// <returns>The value converted to the destination type, if a conversion was possible; otherwise, a null reference if T is a reference or nullable type, or a default value for T if T is a nonnullable value type.</returns>
		public static T Convert<T, E>(E enumValue)
		{
			// The converter is chosen from the runtime value, so a null source value gives the
			// converter for object.
			TypeConverter converter = TypeDescriptor.GetConverter(enumValue);

			if (!converter.CanConvertTo(typeof(T)))
			{
				// If no conversion exists, default(T) is returned instead of an error, so null or
				// zero cannot be told apart from a real result.
				return default(T);
			}

			// The converter is looked up a second time. ConvertTo uses the current culture and can
			// still throw for values it rejects.
			return (T)TypeDescriptor.GetConverter(enumValue).ConvertTo(enumValue, typeof(T));
		}

		#endregion Convert<T, E>
	}
}
