using System.ComponentModel;
using Framework.Integration;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    /// <summary>
    /// An extract phase reads through the application's read-mode mappings.
    /// </summary>
    [DisplayName("Extract Phase")]
    public class ExtractPhaseDescriptor : DataActivityDescriptor<ExtractPhase>
    {
        public ExtractPhaseDescriptor(ExtractPhase element)
            : base(element, new Specification<DataMapping>(m => m.ReadMode))
        {
        }
    }
}
