using System;

namespace Framework.Exceptions
{
    /// <summary>
    /// Thrown when objects depend on each other in a cycle.
    /// </summary>
    public class CircularReferenceException : Exception
    {
        public CircularReferenceException()
            : base("Circular reference.")
        {
        }
    }
}
