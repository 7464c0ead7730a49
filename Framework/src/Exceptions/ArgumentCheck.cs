/*
 * Null checks for generic arguments that throw ArgumentException, with or without a message, when
 * the argument is null.
 */
using System;

namespace Framework.Exceptions
{
	// Basic argument validation function
	public static class ArgumentCheck
	{
		public static bool IsNull<T>(T argument)
		{
			// Non-nullable value types never compare equal to null.
			return argument == null;
		}

		public static void CheckIfNull<T>(T argument)
		{
			if (IsNull<T>(argument)) throw new ArgumentException();
		}

		public static void CheckIfNull<T>(T argument, string message)
		{
			if (IsNull<T>(argument)) throw new ArgumentException(message);
		}
	}
}
