/*
 * Exposes the public instance properties of a wrapped entity as dynamic members, so callers can
 * read and write them by name through reflection. Writes convert the value to the property's type
 * when needed, mark the model dirty and raise PropertyChanged, unless ReadOnly is set.
 */
using Framework.Converters;
using Framework.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq.Expressions;
using System.Reflection;

namespace Framework.Presentation
{
	public class DynamicObjectViewModel<TEntity> : DynamicObject, IViewModel, INotifyPropertyChanged, IDisposable
		where TEntity : class
	{
		private readonly TEntity _Item;
		protected TEntity Item
		{
			get { return this._Item; }
		}

		public virtual bool Dirty
		{
			get;
			set;
		}

		public virtual bool ReadOnly
		{
			get;
			set;
		}

		public DynamicObjectViewModel(TEntity item)
		{
			if(item is null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			this._Item = item;
		}

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			// The lookup is on the static TEntity type, not the runtime type. Returning false for
			// a missing or write-only property makes the dynamic call fail.
			var property = typeof(TEntity).GetProperty(
				binder.Name,
				BindingFlags.Public | BindingFlags.Instance | (binder.IgnoreCase ? BindingFlags.IgnoreCase : BindingFlags.Default));
			if(property == null || !property.CanRead)
			{
				result = null;
				return false;
			}
			result = property.GetValue(this.Item, null);
			return true;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			// A read-only model ignores the write but still reports success, so no binder error
			// follows.
			if(!this.ReadOnly)
			{
				var property = typeof(TEntity).GetProperty(
					binder.Name,
					BindingFlags.Public | BindingFlags.Instance | (binder.IgnoreCase ? BindingFlags.IgnoreCase : BindingFlags.Default));
				if(property == null || !property.CanWrite)
					return false;
				var newValue = value;
				var propertyType = property.PropertyType;
				// Conversion runs only when the value cannot be assigned as is; for example, a
				// string passed for an int property goes through TypeChangeHelper.
				if(!propertyType.CanAssign(value))
					newValue = TypeChangeHelper.ChangeType(value, propertyType);
				property.SetValue(this.Item, newValue, null);
				this.Dirty = true;
				// The event uses the name as written by the caller, which may differ in case from
				// the property name when the binder ignores case.
				this.RaisePropertyChanged(binder.Name);
			}
			return true;
		}

		public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
		{
			return base.TryInvokeMember(binder, args, out result);
		}


		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged(string propertyName)
		{
			var handler = this.PropertyChanged;
			if(handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void RaisePropertyChanged(IEnumerable<string> propertyNames)
		{
			foreach(var propertyName in propertyNames)
				this.RaisePropertyChanged(propertyName);
		}

		protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			var propertyName = ReflectionExpressions.GetPropertyName(propertyExpression);
			this.RaisePropertyChanged(propertyName);
		}

		#endregion

		#region IDisposable members

		public virtual void Dispose()
		{
			// Drops every PropertyChanged subscriber and leaves the wrapped entity untouched.
			this.PropertyChanged = null;
		}
		#endregion

	}
}
