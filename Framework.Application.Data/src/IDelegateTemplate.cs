namespace Framework.Application.Data
{
    /// <summary>
    /// Marks the view template an IDelegateTemplateFactory makes for a delegate.
    /// </summary>
    public interface IDelegateTemplate
    {
    }
}
