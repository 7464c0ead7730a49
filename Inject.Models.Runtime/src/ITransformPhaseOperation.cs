using System;
using Inject.Models.Modeler;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public interface ITransformPhaseOperation<TTarget> : ITransformPhaseOperation
      where TTarget : ModelElement<TTarget>
    {
      /// <summary>
      /// Transform operation.
      /// </summary>
      ModelElementOperation<TTarget> Operation { get; set; }
    }

    /// <summary>
    /// Defines the model identity of an activity tranform.
    /// </summary>
    public interface ITransformPhaseOperation
    {
      /// <summary>
      /// Uid of the model the transform operation targets.
      /// </summary>
      Guid ModelUid { get; }
    }
}
