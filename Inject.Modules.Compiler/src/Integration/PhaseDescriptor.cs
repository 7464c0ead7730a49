/*
 * Base property-grid descriptor for a workflow phase, adding the phase's type as a read-only
 * "Stereotype" entry to the common element properties.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Compiler.Integration
{
    public class PhaseDescriptor<T> : ElementDescriptor<T>
        where T : Phase, IElement<T>, new()
    {
        [Category("Stereotype")]
        [DisplayName("Phase Type")]
        public PhaseType PhaseType
        {
            get { return this.Item.PhaseType; }
        }

        public PhaseDescriptor(T element)
            : base(element)
        {
        }
    }
}
