/*
 * Replaces property values by lookup in a fixed map and has a separate replacement for null. The
 * map is built lazily on first use, by CanInvoke or Next, and values without a map entry are left
 * as they are.
 */
#region

using System.Collections.Generic;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using System;
using Inject.Runtime.Properties;
using System.ComponentModel.Composition;
using System.Linq;

#endregion

namespace Inject.Runtime
{
  public class PropertyValueSwitchTransform : PropertyTransform
  {
    private readonly object _NullValue;
    private readonly Lazy<IDictionary<object, object>> _Values;

    private object NullValue
    {
      get
      {
        return _NullValue;
      }
    }

    private IDictionary<object, object> Values
    {
      get
      {
        return _Values.Value;
      }
    }

    public PropertyValueSwitchTransform(string label, int priority, Property property, object nullValue, ICollection<KeyValue<object, object>> collection) : base(property, label, priority)
    {
      _Values = new Lazy<IDictionary<object, object>>(() => Build(collection));
      _NullValue = nullValue;
    }

    private IDictionary<object, object> Build(ICollection<KeyValue<object, object>> collection)
    {
      if (collection == null)
      {
        // A missing collection yields an empty map, and ToDictionary throws on a null or repeated
        // key.
        return new Dictionary<object, object>();
      }
      return collection.ToDictionary(k => k.Key, v => v.Value);
    }

    protected override void Next(IItem item)
    {
      object value;
      var id = Target.Uid;
      var current = item[id];
      // Keys match by default Equals, so a boxed int 1 and a boxed long 1 differ. Example: with
      // Y→true and null→false, Y becomes true, null becomes false, and N stays.
      if (current != null && Values.TryGetValue(current, out value))
      {
        item[id] = value;
        return;
      }
      if (current == null && NullValue != null)
      {
        item[id] = NullValue;
      }
    }

    protected override bool CanInvoke(Property property, object sender, object arg)
    {
      // With neither a mapping nor a null replacement, the transform is not invoked.
      return Values.Count > 0 || NullValue != null;
    }
  }
}
