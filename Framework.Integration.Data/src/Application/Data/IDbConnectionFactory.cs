namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Creates database connections, taking them from the current connection scope if one exists.
    /// </summary>
    public interface IDbConnectionFactory : ILoggable
    {
        DbConnectionAdapter Create();
    }
}
