using System;

namespace Framework.Exceptions
{
    /// <summary>
    /// A failed assertion: the actual value does not stand in the given relation to the expected one.
    /// </summary>
    public class AssertException<T> : Exception
    {
        public AssertOperator Operator { get; }

        public T Expected { get; }

        public T Actual { get; }

        public AssertException(AssertOperator op, T expected, T actual)
            : base(string.Format("Expected {0} {1}, was {2}", op, expected, actual))
        {
            Operator = op;
            Expected = expected;
            Actual = actual;
        }
    }
}
