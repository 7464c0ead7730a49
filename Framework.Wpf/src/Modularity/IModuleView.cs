namespace Framework.Modularity
{
    /// <summary>
    /// A view a module offers, located through IModuleViewLocator.
    /// </summary>
    public interface IModuleView
    {
    }
}
