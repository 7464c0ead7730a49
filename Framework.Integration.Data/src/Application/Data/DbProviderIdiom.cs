namespace Framework.Application.Data
{
    /// <summary>
    /// Base of the providers' idioms: joins are written with the provider's name formatter.
    /// </summary>
    public abstract class DbProviderIdiom : IProviderIdiom
    {
        public abstract INameFormatter NameFormatter { get; }

        public virtual IJoinFormatter JoinFormatter
        {
            get { return new DbJoinFormatter(NameFormatter); }
        }
    }
}
