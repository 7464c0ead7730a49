namespace Inject.Models
{
    /// <summary>
    /// Template of an atomic element of a data structure, which can be used as 
    /// a component of a dimension or measure.
    /// </summary>
    public interface IDimensionTemplate {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        string Id { get; }
    
        /// <summary>
        /// Gets the key used to resolve resources contained in this template.
        /// </summary>
        string Key { get; }
    }
}
