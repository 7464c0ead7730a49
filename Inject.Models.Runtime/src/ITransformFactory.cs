using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Inject.Models.Modeler;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public interface ITransformFactory<TTarget> : ITransformFactory, IEquatable<ITransformFactory<TTarget>>
        where TTarget : ModelElement<TTarget>
    {
        /// <summary>
        /// Specifies whether the transform mapping can be modified.
        /// </summary>
        bool Editable { get; }
        /// <summary>
        /// Determines if the transform is appropriate to the target(<see cref="ModelElement{TTarget}"/>).
        /// This is generally defined by comparing the target element's model type to the
        /// target model of the transform.
        /// </summary>
        /// <param name="element">The <see cref="ModelElement{TTarget}"/> to accept.</param>
        /// <returns>True if the current transform factory is applicable to the specified target element.</returns>
        bool Accept(TTarget element);
        /// <summary>
        /// Returns a callback delegate which is used during execution to realize the transform behaviour.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="element">The target element instance from the transform's target model.</param>
        Transform<TTarget> Create(ModelElementOperation<TTarget> transform, TTarget element);
        /// <summary>
        /// Creates an element transform definition in template form.  These templates provide a dynamic
        /// wrapper over an internal storage dictionary.
        /// </summary>
        /// <remarks>
        /// Dynamic binding is required to support meta-programming within the Inject registry model.
        /// </remarks>
        /// <param name="transform">The concrete transform definition.</param>
        /// <returns>A dynamic element transform template that can be used to edit the definition.</returns>
        IModelElementTransformTemplate<TTarget> Create(ModelElementOperation<TTarget> transform);
    }

    /// <summary>
    /// Represents access to a collection of transform factories.
    /// </summary>
    public interface ITransformFactoryLocator
    {
        /// <summary>
        /// Lazy factories with metadata, set by composition; a factory is created only when its
        /// Value is read.
        /// </summary>
        IEnumerable<Lazy<ITransformFactory, ITransformFactoryMetaData>> Factories { get; set; }
    }
    /// <summary>
    /// Describes a transform factory that is discovered on the local machine.
    /// </summary>
    public interface ITransformFactoryMetaData
    {
        /// <summary>
        /// Metadata is read without creating the factory, so it is enough for discovery and
        /// selection.
        /// </summary>
        string Id { get; }
        string Name { get; }
        Type Target { get; }
        /// <summary>
        /// Level of the model the factory applies to: model, class or property.
        /// </summary>
        TransformType Type { get; }

    }


}
