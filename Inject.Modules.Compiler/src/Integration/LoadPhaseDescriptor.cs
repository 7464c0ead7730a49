using System.ComponentModel;
using Framework.Integration;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    /// <summary>
    /// A load phase writes through the application's write-mode mappings.
    /// </summary>
    [DisplayName("Load Phase")]
    public class LoadPhaseDescriptor : DataActivityDescriptor<LoadPhase>
    {
        public LoadPhaseDescriptor(LoadPhase element)
            : base(element, new Specification<DataMapping>(m => m.WriteMode))
        {
        }
    }
}
