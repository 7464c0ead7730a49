using System;
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public sealed class DataKey : IDataKey
  {
    private readonly DataEntity _Entity;

    private DataEntity Entity { get { return _Entity; } }

    public Guid[] Keys
    {
      get
      {
        var a = Entity.Properties.Where(p => p.IsPrimaryKey).Select(p => p.PropertyUid);
        // Returns an empty array rather than null when the entity has no primary key properties.
        return a.Count() > 0 ? a.ToArray() : new Guid[] { };
      }
    }

    public DataKey(DataEntity entity)
    { _Entity = entity; }


  }
}
