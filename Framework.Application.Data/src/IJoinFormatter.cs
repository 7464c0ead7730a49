namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a DBMS specific join formatter.
    /// </summary>
    public interface IJoinFormatter
    {
        /// <summary>
        /// Builds the provider's join clause for the compositions of the entity.
        /// </summary>
        string Format(IDataCompositeEntity entity);
    }
}
