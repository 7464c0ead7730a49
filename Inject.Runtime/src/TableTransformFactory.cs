/*
 * Builds, for a table in a transform phase, a collection of the table transform factories that
 * TryInsert admits. Each new TableTransformFactoryCollection sets the shared static Priority to 1,
 * and Create offers each of its factories in turn.
 */
#region

using System.Collections.Generic;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

#endregion

namespace Inject.Runtime
{
  public sealed class TableTransformFactoryCollection : List<ITransformFactory<Table>>
  {
    public static int Priority { get; private set; }

    public TableTransformFactoryCollection()
    {
      Priority = 1;
    }
  }

  public sealed class TableTransformFactoryCollectionFactory : ITransformOperationFactoryCollectionFactory<Table>
  {
    public ITransformOperationFactoryCollection<Table> Create(TransformPhase phase, Table item)
    {
      var collection = new TransformOperationFactoryCollection<Table>();
      var factories = new TableTransformFactoryCollection();
      foreach (var factory in factories)
      {
        collection.TryInsert(phase, item, factory);
      }
      return collection;
    }
  }
}
