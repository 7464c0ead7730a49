namespace Framework.Application.Mysql
{
    /// <summary>
    /// Positions of the columns in the rows of the Databases schema collection.
    /// </summary>
    public enum Columns
    {
        CatalogName,
        DatabaseName
    }
}
