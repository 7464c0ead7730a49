namespace Inject.Modules.Compiler.Integration
{
    /// <summary>
    /// Kind of data mapping a new mapping starts as: read only, write only, or both.
    /// </summary>
    public enum MappingType
    {
        Extract,
        Load,
        Dual
    }
}
