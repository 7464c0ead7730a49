namespace Framework.Application.Data
{
    using System.Data;

    /// <summary>
    /// Reads database schema information as tables, and names the columns that hold the names.
    /// </summary>
    public interface IDbSchemaAdapter
    {
        int DatabaseNameColumn { get; }
        string TableNameColumn { get; }
        string ColumnNameColumn { get; }

        DataTable GetSchema(IConnection connection, DbCollectionType type);
        DataTable GetSchema(IDataSource source, DbCollectionType type);
        DataTable GetSchema(IDataEntity entity, DbCollectionType type);
    }
}
