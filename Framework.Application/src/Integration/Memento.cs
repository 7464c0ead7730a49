/*
 * Captures the value of every property of an object at construction, keyed by property name.
 * Restore writes those values back onto an object of the same type, and it can run any number of
 * times, applying the same snapshot each time.
 */
using Framework.Reflection;
using Framework.Reflection.Caching;

namespace Framework.Integration
{
	public class Memento<T> : IMemento<T> where T : class
	{
		#region Fields

		private readonly IClass _Class;
		private readonly System.Collections.Generic.Dictionary<string, object> _OriginalValues;

		#endregion

		#region Properties

		protected IClass Class
		{
			get { return _Class; }
		}

		private System.Collections.Generic.Dictionary<string, object> OriginalValues
		{
			get { return _OriginalValues; }
		}

		#endregion

		#region Constructors & Destructors

		public Memento(T original)
		{
			_Class = ClassCacheLocator.Current.GetOrAdd(typeof (T));
			_OriginalValues = new System.Collections.Generic.Dictionary<string, object>();
			Save(original);
		}

		#endregion

		#region Methods

		private void Save(T entity)
		{
			foreach (IMember property in Class.Properties)
			{
				string name = property.Name;
				object value = property.GetValue(entity);

				OriginalValues.Add(name, value);
			}
		}

		public void Restore(T entity)
		{
			foreach (IMember property in Class.Properties)
			{
				// Save stored an entry for every property name, so this lookup finds a value for
				// each property of T.
				property.SetValue(entity, OriginalValues[property.Name]);
			}
		}

		#endregion
	}
}
