namespace Framework.Application.Data
{
    /// <summary>
    /// Marks an exported resource holding delegate templates.
    /// </summary>
    public interface IDelegateResource
    {
    }
}
