/*
 * Holds a delegate's target by weak reference, or the declaring type for a static method, together
 * with the method name and delegate type. GetMethod rebuilds a delegate from these on each call.
 */
using System;
using System.Reflection;

namespace Framework.Messaging
{
	public class WeakAction
	{
		private readonly WeakReference _Target;
		private readonly Type _OwnerType;

		public WeakReference Target
		{
			get { return this._Target; }
		}
		private Type OwnerType
		{
			get { return this._OwnerType; }
		}

		private readonly Type _ActionType;
		public Type ActionType
		{
			get { return this._ActionType; }
		}

		private readonly string _MethodName;
		public string MethodName
		{
			get { return this._MethodName; }
		}

		public WeakAction(object target, Type actionType, MethodBase mi)
		{
			if(target == null)
				this._OwnerType = mi.DeclaringType;
			else
				this._Target = new WeakReference(target);

			this._MethodName = mi.Name;
			this._ActionType = actionType;
		}

		public bool HasBeenCollected
		{
			// A static handler never counts as collected; an instance handler does once its target
			// is gone.
			get { return this._OwnerType == null && (this._Target == null || !this._Target.IsAlive); }
		}

		public Delegate GetMethod()
		{
			if(this.OwnerType != null)
				return Delegate.CreateDelegate(this.ActionType, this.OwnerType, this.MethodName);

			if(this.Target != null && this.Target.IsAlive)
			{
				var target = this.Target.Target;
				// The target is checked again because it can be collected between the IsAlive
				// check and this read.
				if(target != null)
					return Delegate.CreateDelegate(this.ActionType, target, this.MethodName);
			}

			return null;
		}
	}
}
