/*
 * Routes messages by key to handlers held through WeakAction, so registering a handler does not
 * keep its target object alive. All handlers under one key must have a compatible delegate type.
 * Broadcast calls every live handler for the key, then prunes entries whose targets were
 * collected.
 */
using System;
using System.Collections.Generic;

namespace Framework.Messaging
{
	public sealed class Mediator : IMediator
	{
		private Dictionary<object, List<WeakAction>> Handlers
		{
			get { return _Handlers; }
		}
		private readonly Dictionary<object, List<WeakAction>> _Handlers = new Dictionary<object, List<WeakAction>>();

		public Mediator()
		{
			this._Handlers = new Dictionary<object, List<WeakAction>>();
		}

		private void Register(object key, Type actionType, Delegate handler)
		{
			var wa = new WeakAction(handler.Target, actionType, handler.Method);
			lock(this._Handlers)
			{
				List<WeakAction> list;
				if(this.Handlers.TryGetValue(key, out list))
				{
					if(list.Count > 0)
					{
						var existing = list[0];
						// The first handler fixes the key's delegate type; for example, with an
						// Action<string> registered first, a later Action<int> under the same key
						// throws.
						if(existing.ActionType != actionType && !existing.ActionType.IsAssignableFrom(actionType))
							throw new ArgumentException("Invalid key passed to RegisterHandler - existing handler has incompatible parameter type");
					}
					list.Add(wa);
				}
				else
				{
					list = new List<WeakAction> { wa };
					this.Handlers.Add(key, list);
				}
			}
		}

		private void UnRegister(object key, Type actionType, Delegate handler)
		{
			lock(this._Handlers)
			{
				List<WeakAction> list;
				if(this.Handlers.TryGetValue(key, out list))
				{
					// Matching relies on delegate equality against a freshly rebuilt delegate, so
					// an entry matches when it has the same target and method.
					list.RemoveAll(wa => handler == wa.GetMethod());
					if(list.Count == 0)
						this.Handlers.Remove(key);
				}
			}
		}

		public bool Broadcast<T>(object key, T message)
		{
			List<WeakAction> list;
			WeakAction[] actions;
			lock(this._Handlers)
			{
				if(!this.Handlers.TryGetValue(key, out list))
					return false;
				// Handlers run on a copy outside the lock, so a handler may register or unregister
				// without changing the list mid-loop. False is returned only when the key has no
				// list.
				actions = list.ToArray();
			}
			foreach(var wa in actions)
			{
				var action = wa.GetMethod();
				if(action != null)
					action.DynamicInvoke(message);
			}
			lock(this.Handlers)
				list.RemoveAll(wa => wa.HasBeenCollected);
			return true;
		}

		public void Register<T>(object key, Action<T> handler)
		{
			Register(key, handler.GetType(), handler);
		}

		public void UnRegister<T>(object key, Action<T> handler)
		{
			UnRegister(key, handler.GetType(), handler);
		}
	}
}
