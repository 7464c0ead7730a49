using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Editing template of a mapping element trigger; Type is the trigger type its view is chosen by.
    /// </summary>
    public interface IMappingElementTriggerTemplate<TTarget, TMapping> : IDelegateTemplate, IDelegateDescriptor
    {
    }

    /// <summary>
    /// Editing template of a model element transform; Type is the transform type its view is chosen by.
    /// </summary>
    public interface IModelElementTransformTemplate<TTarget> : IDelegateTemplate, IDelegateDescriptor
    {
    }
}
