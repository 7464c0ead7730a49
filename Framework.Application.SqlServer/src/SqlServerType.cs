namespace Framework.Application.SqlServer
{
    /// <summary>
    /// The local engine a database file is attached to, kept as an Int32 under the connection key
    /// "ServerType"; LocalDB is the default (no key).
    /// </summary>
    public enum SqlServerType
    {
        LocalDB,
        SqlExpress
    }
}
