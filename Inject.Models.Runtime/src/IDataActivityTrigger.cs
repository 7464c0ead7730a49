using Framework;
using Framework.Application;
using Framework.Application.Data;
using System;

namespace Inject.Models.Runtime
{
    public interface IDataActivityTrigger
    {
        /// <summary>
        /// Uid of the mapping whose trigger starts the activity.
        /// </summary>
        Guid MappingUid { get; }
    }

    /// <summary>
    /// Associates an activity trigger(<see cref="MappingElementTrigger{TTarget, TMapping}"/>)
    /// with a particular target element type and associated mapping.
    /// </summary>
    /// <typeparam name="TTarget">The target type.</typeparam>
    /// <typeparam name="TMapping">The mapping type.</typeparam>
    public interface IDataActivityTrigger<TTarget, TMapping> : IDataActivityTrigger
      where TTarget : class, IDataElement
      where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
      /// <summary>
      /// The trigger definition of the activity.
      /// </summary>
      MappingElementTrigger<TTarget, TMapping> Trigger { get; set; }
    }
}
