/*
 * A base transform over a model element. It registers its target as a vertex in a TransformGraph,
 * traces itself through Log, and compares equal by concrete type.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Modeler;
using QuikGraph;
using System;

namespace Inject.Models.Runtime
{
  public abstract class Transform<TTarget> : Delegate<TTarget>, ITransform<TTarget> where TTarget : ModelElement<TTarget>
  {
    protected Transform(TTarget target, string label, int priority) : base(target, label, priority)
    {
    }
    public virtual void AddToGraph(TransformGraph<TTarget> graph)
    {
      // The guard keeps several transforms that share a target from adding that vertex twice.
      if (!graph.ContainsVertex(Target))
        graph.AddVertex(Target);
    }
    protected override void Log()
    {
      this.Trace(Target, ToString());
    }
    public bool Equals(ITransform other)
    {
      if (other == null) return false;
      // Two instances of the same transform class are equal whatever their targets, because the
      // hash comes from the type name alone.
      return other.GetHashCode() == GetHashCode();
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ITransform);
    }
    public override int GetHashCode()
    {
      return GetType().AssemblyQualifiedName.GetHashCode();
    }
  }
}
