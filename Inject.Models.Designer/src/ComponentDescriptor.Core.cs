using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using Framework.Reflection;

namespace Inject.Models.Designer {
	/// <summary>
	/// Keeps the values of its [Property] members, and of properties added at run time, in
	/// Properties; only the added ones are written there to XML.
	/// </summary>
	public abstract class ComponentDescriptor : Element, IComponentDescriptor {
		#region Private Fields

		private readonly ComponentPropertyDictionary _Properties = new ComponentPropertyDictionary();

		#endregion
		#region Constructors

		protected ComponentDescriptor() {
			foreach(PropertyInfo member in GetType().GetProperties().Where(p => p.IsDefined(typeof(PropertyAttribute), true))) {
				Attribute[] attributes = member.GetCustomAttributes(true).OfType<Attribute>().ToArray();

				_Properties.Add(member.Name, (IComponentProperty)Activator.CreateInstance(typeof(ComponentProperty<>).MakeGenericType(member.PropertyType), member.Name, attributes));
			}
			SetDefaultValues();
		}

		/// <summary>
		/// Each property is copied, and a cloneable value (a brush) is cloned, so the copy edits
		/// nothing of the original.
		/// </summary>
		protected ComponentDescriptor(ComponentDescriptor original) {
			Name = original.Name;
			Description = original.Description;
			Stereotype = (Stereotype)original.Stereotype?.Clone();
			foreach(IComponentProperty property in original.Properties.Values) {
				IComponentProperty copy = (IComponentProperty)Activator.CreateInstance(typeof(ComponentProperty<>).MakeGenericType(property.Type), property);

				if(copy.GetValue() is System.ICloneable value)
					copy.SetValue(value.Clone());
				_Properties.Add(copy.Name, copy);
			}
		}

		#endregion
		#region Properties

		/// <summary>
		/// XmlSerializer sets the properties it read; they join the ones already held.
		/// </summary>
		public ComponentPropertyDictionary Properties {
			get {
				return _Properties;
			}
			set {
				foreach(IComponentProperty property in value.Values)
					_Properties[property.Name] = property;
			}
		}

		public Stereotype Stereotype {
			get;
			set;
		}

		[XmlIgnore]
		public virtual Type TargetType => null;

		[XmlIgnore]
		public ISite Site {
			get;
			set;
		}

		#endregion
		#region Protected Methods

		protected virtual void SetDefaultValues()
		{ }

		protected T GetMember<T>(Expression<Func<T>> member) => (T)Properties[ReflectionExpressions.GetPropertyName(member)].GetValue();

		protected void SetMember<T>(Expression<Func<T>> member, T value) => Properties[ReflectionExpressions.GetPropertyName(member)].SetValue(value);

		#endregion
		#region Public Methods

		public bool TrySetMember(string name, object value) {
			if(!Properties.TryGetValue(name, out IComponentProperty property))
				return false;

			property.SetValue(value);
			return true;
		}

		#endregion
		#region Interface Implementations

		public bool TryGetMember(GetMemberBinder binder, out object result) {
			result = Properties.TryGetValue(binder.Name, out IComponentProperty property) ? property.GetValue() : null;
			return property != null;
		}

		public bool TrySetMember(SetMemberBinder binder, object value) => TrySetMember(binder.Name, value);

		public event EventHandler Disposed;

		public void Dispose() => Disposed?.Invoke(this, EventArgs.Empty);

		#endregion
	}

	/// <summary>
	/// A binder naming the member for TrySetMember calls made outside the dynamic runtime.
	/// </summary>
	internal class InternalSetMemberBinder : SetMemberBinder {
		public InternalSetMemberBinder(string name) : base(name, false)
		{ }

		public override DynamicMetaObject FallbackSetMember(DynamicMetaObject target, DynamicMetaObject value, DynamicMetaObject errorSuggestion) => errorSuggestion;
	}
}
