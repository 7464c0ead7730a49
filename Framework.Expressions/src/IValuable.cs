namespace Framework.Expressions
{
    /// <summary>
    /// Something evaluated into its variable, with the flags of the evaluation pass.
    /// </summary>
    public interface IValuable
    {
        bool Updated { get; set; }

        bool Visited { get; set; }

        void Evaluate();
    }
}
