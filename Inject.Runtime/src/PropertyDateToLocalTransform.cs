/*
 * Converts each item's date-time value to local time in place. ToLocalTime leaves Local values as
 * they are and treats Unspecified ones as UTC.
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
  public class PropertyDateToLocalTransform : PropertyTransform
  {
    public PropertyDateToLocalTransform(string label, int priority, Property property) : base(property, label, priority)
    {
    }

    protected override void Next(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.ToLocalTime();
    }
  }
}
