namespace Inject.Models
{
    /// <summary>
    /// Marks a dimension of a model.
    /// </summary>
    public interface IDimension
    {
    }
}
