namespace Framework.Expressions
{
    /// <summary>
    /// A node that yields a value of type T.
    /// </summary>
    public interface IValue<T>
    {
        T Value { get; }
    }
}
