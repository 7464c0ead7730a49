/*
 * Declares a locator holding lazily created delegate resources, each paired with id, name and
 * invariant metadata for composition imports.
 */
namespace Framework.Application.Data
{
    using Framework.Collections;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Provides functionality to locate a delegate resource.
    /// </summary>
    public interface IDelegateResourceLocator
    {
        /// <summary>
        /// Each Lazy entry exposes its metadata without creating the resource, and the setter
        /// replaces the whole sequence.
        /// </summary>
        IEnumerable<Lazy<IDelegateResource, IDelegateResourceMetaData>> Resources { get; set; }
    }

    public interface IDelegateResourceMetaData
    {
        string Id { get; }
        string Name { get; }
        string Invariant { get; }
    }
}
