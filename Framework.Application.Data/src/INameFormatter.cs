namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a DBMS specific name formatter.
    /// </summary>
    public interface INameFormatter
    {
        /// <summary>
        /// Formats names in the provider's quoting style.
        /// </summary>
        string Format(IDataSource source);
        string Format(IDataEntity entity);
        string Format(IDataProperty property);
        string Format(IDataEntity entity, IDataProperty property);
    }
}
