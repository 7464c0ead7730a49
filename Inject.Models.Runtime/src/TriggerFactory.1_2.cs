/*
 * A typed trigger factory. It ties a Trigger subclass to its target and mapping types and passes
 * that trigger type to the base descriptor. Subclasses decide which mappings they accept and build
 * the live triggers. Templates come from a template factory registered for the trigger type, or
 * from a generic fallback.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using System;
using System.ComponentModel.Composition;

namespace Inject.Models.Runtime
{
  /// <summary>
  /// Defines a trigger factory.
  /// </summary>
  public abstract class TriggerFactory<TTrigger, TTarget, TMapping> : TriggerFactory, ITriggerFactory<TTarget, TMapping>, IEquatable<ITriggerFactory<TTarget, TMapping>> where TTrigger : Trigger<TTarget> where TTarget : class, IDataElement where TMapping : IMappingElement
  {
    public abstract bool Accept(TMapping mapping, bool isAuto);
    public abstract Trigger<TTarget> Create(MappingElementTrigger<TTarget, TMapping> trigger, TTarget element, TMapping mapping);
    public virtual bool Auto
    {
      get { return false; }
    }
    public virtual bool Editable
    {
      // True exactly when the factory declares at least one argument name.
      get { return Arguments.Length > 0; }
    }
    protected TriggerFactory(string name, string icon, int priority, string[] arguments, string description, TriggerTask task, TriggerEvent evt)
      : base(typeof(TTrigger), name, icon, priority, arguments, description, task, evt)
    {
    }
    public virtual IMappingElementTriggerTemplate<TTarget, TMapping> Create(MappingElementTrigger<TTarget, TMapping> trigger)
    {
      // Looks up a template factory by the trigger type. When one exists, its result is cast with
      // as, which gives null if the result is not this template interface.
      IDelegateTemplateFactory f = DelegateTemplateFactoryFactory.Create(Type);
      if (f != null)
      {
        return f.Create(trigger) as IMappingElementTriggerTemplate<TTarget, TMapping>;
      }
      // The fallback template, used when no template factory is registered for the type.
      return new MappingElementTriggerTemplate<TTarget, TMapping>(trigger);
    }
    public bool Equals(ITriggerFactory<TTarget, TMapping> other)
    {
      if (other == null) return false;
      // Equal when the other factory's hash matches, and the hash comes only from the concrete
      // type name.
      return other.GetHashCode() == GetHashCode();
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ITriggerFactory<TTarget, TMapping>);
    }

    public override int GetHashCode()
    {
      return GetType().AssemblyQualifiedName.GetHashCode();
    }
  }
}
