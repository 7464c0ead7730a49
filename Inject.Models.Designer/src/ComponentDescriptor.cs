/*
 * Adds a typed Clone on top of ComponentDescriptor: callers get a T back, and each concrete class
 * supplies the copy in DoClone, as the style classes do by calling their copy constructor.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Framework;

namespace Inject.Models.Designer {
	public abstract class ComponentDescriptor<T> : ComponentDescriptor, IComponentDescriptor<T> where T : IComponentDescriptor {
		#region Constructors

		protected ComponentDescriptor()
		{ }

		protected ComponentDescriptor(ComponentDescriptor<T> original) : base(original)
		{ }

		#endregion
		#region Abstract Methods

		protected abstract T DoClone();

		#endregion
		#region Interface Implementations

		#region IComponentDescriptor
		
		public T Clone() => DoClone();

		#endregion

		#endregion
	}
}
