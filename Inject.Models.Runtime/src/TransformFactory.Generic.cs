/*
 * Typed base for factories that build Transform<TTarget> objects; subclasses decide which elements
 * they accept and how a transform is made. The transform class is passed up as Type.
 * Create(transform) uses it to find a delegate template factory and falls back to a plain
 * ModelElementTransformTemplate. Equality depends only on the concrete factory class, so any two
 * instances of the same class are equal.
 */
using System;

using Inject.Models.Modeler;
using Framework.Application.Data;
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public abstract class TransformFactory<TTransform, TTarget> : TransformFactory, ITransformFactory<TTarget>, IEquatable<ITransformFactory<TTarget>>
        where TTransform : Transform<TTarget>
        where TTarget : ModelElement<TTarget>
    {
        public abstract bool Accept(TTarget element);

        public abstract Transform<TTarget> Create(ModelElementOperation<TTarget> transform, TTarget element);

        public virtual bool Editable
        {
            get { return Arguments.Length > 0; }
        }

        protected TransformFactory(string name, string icon, int priority, string[] arguments, string description)
            : base(typeof (TTransform), name, icon, priority, arguments, description)
        {

        }

        protected TransformFactory(string name, string icon, int priority, string[] arguments)
            : this(name, icon, priority, arguments, null)
        {
        }

        public virtual IModelElementTransformTemplate<TTarget> Create(ModelElementOperation<TTarget> transform)
        {
            IDelegateTemplateFactory templateFactory = DelegateTemplateFactoryFactory.Create(Type);
            if (templateFactory != null)
            {
                // The as cast gives null, not the fallback template, when the found factory
                // returns another kind of template.
                return templateFactory.Create(transform) as IModelElementTransformTemplate<TTarget>;
            }

            return new ModelElementTransformTemplate<TTarget>(transform);
        }
        
        public bool Equals(ITransformFactory<TTarget> other)
        {
            if (other == null)
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ITransformFactory<TTarget>);
        }

        public override int GetHashCode()
        {
            // The hash code comes from the concrete type's assembly-qualified name, and Equals
            // compares only these hash codes.
            return GetType().AssemblyQualifiedName.GetHashCode();
        }
    }
}
