using System;

namespace Framework.Integration.InMemory
{
	/// <summary>
	/// EventArgs for member tracking event
	/// </summary>
	public class MemberTrackingArgs : EventArgs
	{
		#region Fields

		/// <summary>
		/// Type is the type to register a set for, which is the element type for a collection
		/// member. Value seeds that set and may be null.
		/// </summary>
		private readonly Type _Type;
		private readonly object _Value;

		#endregion

		#region Properties

		public Type Type
		{
			get { return _Type; }
		}

		public object Value
		{
			get { return _Value; }
		}

	    #endregion

		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberTrackingArgs" /> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="value">The value.</param>
		public MemberTrackingArgs(Type type, object value)
		{
			_Type = type;
			_Value = value;
		}

		#endregion
	}
}
