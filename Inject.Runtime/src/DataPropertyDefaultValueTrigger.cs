/*
 * Fills empty property values on a selected item with a default, after selection when the source
 * completes. CanInvoke lets the action run only when the arg is an IItem whose value for the
 * property is null or DBNull. The action then writes the condition variable's value when it is
 * non-null, and otherwise a default. That default is computed lazily from the given value, or from
 * the property's GetDefault when the given value is null.
 */
using System;
using Framework.Application;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	public class DataPropertyDefaultValueTrigger : Trigger<DataProperty>
	{
		private readonly Func<object> _DefaultValueDelegate;
		private object _DefaultValue;
		private readonly ConditionVariable _Variable;

		private object DefaultValue
		{
			get
			{
				// The result is cached after first use, but a null result is not cached, so the
				// delegate runs again on every read.
				if (_DefaultValue == null)
				{
					_DefaultValue = _DefaultValueDelegate();
				}
				return _DefaultValue;
			}
		}
		private object Value
		{
			get
			{
				if (Variable != null)
				{
					var variableValue = Variable.GetValue();
					return variableValue != null ? variableValue : DefaultValue;
				}
				else
				{
					return DefaultValue;
				}
			}
		}
		private ConditionVariable Variable
		{
			get
			{
				return _Variable;
			}
		}

		public DataPropertyDefaultValueTrigger(string label, int priority, DataProperty property, object defaultValue, ConditionVariable variable = null)
			: base(property, TriggerTask.SourceComplete, TriggerEvent.AfterSelection, label, priority)
		{
			_Variable = variable;

			_DefaultValueDelegate =
				() => defaultValue == null ? property.GetDefault() : defaultValue;
		}

		protected override void Action(DataProperty property, object sender, object arg)
		{
			IItem item = arg as IItem;
			if (item != null)
			{
				item[property.PropertyUid] = Value;
			}
		}

		protected override bool CanInvoke(DataProperty property, object sender, object arg)
		{
			IItem item = arg as IItem;
			if (item != null)
			{
				var value = item[property.PropertyUid];
				return value == null || value == DBNull.Value;
			}
			return false;
		}
	}
}
