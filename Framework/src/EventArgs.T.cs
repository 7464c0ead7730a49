using System;

namespace Framework
{
	/// <summary>
	/// Provides a generic base class for event arguments.
	/// </summary>
	/// <typeparam name="T">The type represented by the EventArgs generic.</typeparam>
	public class EventArgs<T> : EventArgs
	{
		/// <summary>
		/// The value represented by the EventArgs class.
		/// </summary>
		private readonly T _Value;

		/// <summary>
		/// Gets the value represented by the EventArgs class.
		/// </summary>
		public T Value
		{
			get
			{
				return _Value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the EventArgs class.
		/// </summary>
		/// <param name="value">The value represented by the EventArgs class.</param>
		public EventArgs(T value)
		{
			// The value is held for the lifetime of the args and cannot be replaced.
			_Value = value;
		}
	}
}
