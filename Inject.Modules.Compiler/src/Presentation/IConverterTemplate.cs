using System;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Editor of a converter trigger: the two types converted and the culture and format used.
    /// </summary>
    public interface IConverterTemplate
    {
        Type SourceType { get; }
        Type TargetType { get; }
        string Culture { get; set; }
        string Format { get; set; }
    }
}
