namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Data side of a mapping tree item.
    /// </summary>
    public interface IDataMappingModel
    {
    }
}
