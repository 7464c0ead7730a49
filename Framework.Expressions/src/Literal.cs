using Framework.Converters;

namespace Framework.Expressions
{
    /// <summary>
    /// A fixed value.
    /// </summary>
    public class Literal<T> : Expression<T>
    {
        private readonly T _Value;

        public Literal(T value)
        {
            _Value = value;
        }

        public override T Value
        {
            get { return _Value; }
        }

        /// <summary>
        /// A literal from its text, converted to T for the current culture.
        /// </summary>
        public static Literal<T> Create(string text)
        {
            return new Literal<T>(TypeChangeHelper.ChangeType<T>(text));
        }
    }
}
