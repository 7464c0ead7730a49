/*
 * Descriptor for a transform phase, shown as "Transform Phase"; it adds nothing to the general
 * phase descriptor.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Framework.Application.Data;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Controls;
using Framework.Events;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Transform Phase")]
    public class TransformPhaseDescriptor : PhaseDescriptor<TransformPhase>
    {
        public TransformPhaseDescriptor(TransformPhase element)
            : base(element)
        {
        }
    }    
}
