/*
 * Converts each item's date-time value to UTC in place under the property's Uid. ToUniversalTime
 * leaves Utc values as they are and treats Unspecified ones as local time.
 */
#region

using System;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
  public class PropertyDateToUniversalTransform : PropertyTransform
  {
    public PropertyDateToUniversalTransform(string label, int priority, Property property) : base(property, label, priority)
    {
    }

    protected override void Next(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.ToUniversalTime();
    }
  }
}
