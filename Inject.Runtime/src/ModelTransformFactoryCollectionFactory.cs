/*
 * Gathers the transform factories registered for models and keeps, for each model and phase, those
 * that TryInsert admits. Each new ModelTransformFactoryCollection resets the shared static
 * Priority to 1 and loads the factories of TransformType.Model. Create then offers each of them to
 * a fresh operation factory collection.
 */
#region

using System.Collections.Generic;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;

#endregion

namespace Inject.Runtime
{
  public sealed class ModelTransformFactoryCollection : List<ITransformFactory<Model>>
  {
    public static int Priority { get; private set; }

    public ModelTransformFactoryCollection()
    {
      Priority = 1;
      AddRange(TransformFactoryFactory.Create<Model>(TransformType.Model));
    }
  }

  public sealed class ModelTransformFactoryCollectionFactory : ITransformOperationFactoryCollectionFactory<Model>
  {
    public ITransformOperationFactoryCollection<Model> Create(TransformPhase phase, Model item)
    {
      var collection = new TransformOperationFactoryCollection<Model>();
      var factories = new ModelTransformFactoryCollection();
      foreach (var factory in factories)
      {
        collection.TryInsert(phase, item, factory);
      }
      return collection;
    }
  }
}
