#region

using System.Collections.Generic;
using Framework.Collections;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;

#endregion

namespace Inject.Runtime
{
  /// <summary>
  /// Filled with every exported factory whose Type metadata is Property.
  /// </summary>
  public sealed class PropertyTransformFactoryCollection : List<ITransformFactory<Property>>
  {
    public static int Priority { get; private set; }

    public PropertyTransformFactoryCollection()
    {
      AddRange(TransformFactoryFactory.Create<Property>(TransformType.Property));
    }
  }

  public sealed class PropertyTransformFactoryCollectionFactory : ITransformOperationFactoryCollectionFactory<Property>
  {
    /// <summary>
    /// Lists the property transforms that can still be added to this phase for the property.
    /// </summary>
    public ITransformOperationFactoryCollection<Property> Create(TransformPhase phase, Property item)
    {
      var collection = new TransformOperationFactoryCollection<Property>();
      var factories = new PropertyTransformFactoryCollection();
      foreach (var factory in factories)
      {
        // A singleton factory whose type already has an operation on the property in the phase
        // is skipped, so a property gets each such transform at most once per phase.
        collection.TryInsert(phase, item, factory);
      }
      return collection;
    }
  }
}
