namespace Framework.Expressions
{
    /// <summary>
    /// A formula that assigns a fixed value to its variable.
    /// </summary>
    public class Constant<TResult> : Formula<TResult>
    {
        public Constant(IVariable<TResult> variable, TResult value)
            : base(variable, new Literal<TResult>(value))
        {
        }
    }
}
