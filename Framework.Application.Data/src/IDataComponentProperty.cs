namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a property of a component.
    /// </summary>
    public interface IDataComponentProperty : IDataSourceElement
    {
        /// <summary>
        /// Gets the associated parent.
        /// </summary>
        IDataEntity GetComponent();
    }
}
