namespace Inject.Models
{
    /// <summary>
    /// Service that supplies new dimensions so consumers need no concrete type.
    /// </summary>
    public interface IDimensionFactory
    {
        /// <summary>
        /// Creates a new dimension and returns it so that it may have a default
        /// implementation shipped for consumers of this service.
        /// </summary>
        IDimension Create ();
    }
}
