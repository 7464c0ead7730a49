#region

using System.Collections.Generic;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;

#endregion

namespace Inject.Runtime
{
  /// <summary>
  /// Loaded with every exported factory whose Type metadata is Classifier.
  /// </summary>
  public sealed class ClassifierTransformFactoryCollection : List<ITransformFactory<Classifier>>
  {
    public static int Priority { get; private set; }

    public ClassifierTransformFactoryCollection()
    {
      AddRange(TransformFactoryFactory.Create<Classifier>(TransformType.Classifier));
    }
  }

  public sealed class ClassifierTransformFactoryCollectionFactory : ITransformOperationFactoryCollectionFactory<Classifier> 
  {
    /// <summary>
    /// Builds the set of factories still offered for this classifier in the given phase.
    /// </summary>
    public ITransformOperationFactoryCollection<Classifier> Create(TransformPhase phase, Classifier item)
    {
      var collection = new TransformOperationFactoryCollection<Classifier>();
      var factories = new ClassifierTransformFactoryCollection();
      // TryInsert skips factories that reject the item, and singleton factories whose type is
      // already used on the item in the phase, so those appear at most once per classifier.
      foreach (var factory in factories)
      {
        collection.TryInsert(phase, item, factory);
      }
      return collection;
    }
  }
}
