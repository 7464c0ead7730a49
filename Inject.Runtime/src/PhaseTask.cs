/*
 * Base for phase tasks; it holds the data context given at construction and exposes it, read-only,
 * to subclasses only.
 */
using System;

using Framework.Application.Data;

namespace Inject.Runtime
{
    public abstract class PhaseTask : TaskUnit, IPhaseTask
    {
        private readonly IDataContext<Guid> _Context;

        protected IDataContext<Guid> Context
        {
            get
            {
                return _Context;
            }
        }

        public PhaseTask(IDataContext<Guid> context)
        {
            _Context = context;
        }
    }
}
