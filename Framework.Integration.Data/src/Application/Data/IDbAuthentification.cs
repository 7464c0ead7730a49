namespace Framework.Application.Data
{
    /// <summary>
    /// A way to log on to a database: by name, integrated (operating system) or not.
    /// </summary>
    public interface IDbAuthentification
    {
        string Name { get; set; }
        bool Integrated { get; set; }
    }
}
