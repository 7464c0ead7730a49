namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// A template component that copies itself as its own type.
    /// </summary>
    public interface ITemplateComponent<T> : ITemplateComponent, IComponentDescriptor<T> where T : ITemplateComponent
    {
    }
}
