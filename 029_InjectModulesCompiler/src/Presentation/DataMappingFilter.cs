namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Criteria a data mapping tree item is checked against by Satisfy.
    /// </summary>
    public class DataMappingFilter
    {
    }
}
