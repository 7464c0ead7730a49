namespace Framework.Application.Data
{
    using System.Data.Common;

    /// <summary>
    /// A connection scope that shares one open connection per connection string.
    /// </summary>
    public interface IDbConnectionScope : IConnectionScope
    {
        DbConnection GetConnection(DbProviderFactory factory, string connectionString);
    }
}
