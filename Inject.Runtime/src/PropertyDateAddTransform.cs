/*
 * Shifts a date-time property of each iterated item by a fixed amount in a chosen unit. The
 * constructor fixes the calendar from the culture, along with the unit and the amount. Action then
 * subscribes one of the Add methods to the iterator's Next event, and each item raised there has
 * its value read, shifted and written back under the property's Uid.
 */
#region

using System;
using System.Globalization;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
  public class PropertyDateAddTransform : Transform<Property>
  {
    /// <summary>
    /// Only AddWeeks uses the calendar; every other unit goes through DateTime directly.
    /// </summary>
    private readonly Calendar _Calendar;
    private readonly DateScope _Scope;
    /// <summary>
    /// Signed amount: a negative value moves dates back, and zero leaves them unchanged.
    /// </summary>
    private readonly int _Value;

    private Calendar Calendar
    {
      get
      {
        return _Calendar;
      }
    }

    private DateScope Scope
    {
      get
      {
        return _Scope;
      }
    }

    private int Value
    {
      get
      {
        return _Value;
      }
    }

    public PropertyDateAddTransform(string label, int priority, Property property, CultureInfo culture, DateScope scope, int value) : base(property, label, priority)
    {
      _Calendar = culture.Calendar;
      _Scope = scope;
      _Value = value;
    }

    private void AddDays(IItem item)
    {
      // Unboxing throws if the stored value is null or not a DateTime, and the DateTime Add
      // methods throw ArgumentOutOfRangeException when the result falls outside the DateTime
      // range.
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddDays(Value);
    }

    private void AddHours(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddHours(Value);
    }

    private void AddMillisecond(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddMilliseconds(Value);
    }

    private void AddMinutes(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddMinutes(Value);
    }

    private void AddMonths(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      // AddMonths clamps to the last valid day, so 31 January plus 1 month gives 28 or 29
      // February.
      item[Target.Uid] = value.AddMonths(Value);
    }

    private void AddSeconds(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddSeconds(Value);
    }

    private void AddWeeks(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = Calendar.AddWeeks(value, Value);
    }

    private void AddYears(IItem item)
    {
      var value = (DateTime)item[Target.Uid];
      item[Target.Uid] = value.AddYears(Value);
    }

    protected override void Action(Property property, object sender, object arg)
    {
      // Without an item iterator as the argument, no handler is attached and nothing changes.
      var context = arg as IItemIterator;
      if (context != null)
      {
        switch (Scope)
        {
          case DateScope.Day:
            context.Next += AddDays;
            break;
          case DateScope.Hour:
            context.Next += AddHours;
            break;
          case DateScope.Millisecond:
            context.Next += AddMillisecond;
            break;
          case DateScope.Minute:
            context.Next += AddMinutes;
            break;
          case DateScope.Month:
            context.Next += AddMonths;
            break;
          case DateScope.Second:
            context.Next += AddSeconds;
            break;
          case DateScope.Week:
            context.Next += AddWeeks;
            break;
          case DateScope.Year:
          // Any scope value not listed above falls through to years.
          default:
            context.Next += AddYears;
            break;
        }
      }
    }
  }
}
