namespace Inject.Models.Designer.Style
{
    /// <summary>
    /// A style sheet component that copies itself as its own type.
    /// </summary>
    public interface IStyleSheetComponent<T> : IStyleSheetComponent, IComponentDescriptor<T> where T : IStyleSheetComponent
    {
    }
}
