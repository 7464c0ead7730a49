namespace Framework.Expressions
{
    /// <summary>
    /// A value that can also be written back.
    /// </summary>
    public interface IVariable<T> : IValue<T>
    {
        void SetValue(T value);
    }
}
