using System;

namespace Framework.Application.Data {
	///<summary>
	/// Represents an unhandled trigger exception raised
	///</summary>
	public class TriggerInvocationException : Exception {
		///<summary>
		/// Initializes a new instance of the TriggerInvocationException class with a specified error message
		///</summary>
		///<param name="message">A <see cref="System.String"/> that describes the error</param>
		///<param name="innerException">The original exception which caused the error</param>
		public TriggerInvocationException(string message, Exception innerException) : base(message, innerException) {}
	}
}
