/*
 * Receives every exported ITransformFactory from MEF composition, each as a lazy instance paired
 * with its metadata.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.Composition;

namespace Inject.Models.Runtime
{
    public sealed class TransformFactoryLocator : ITransformFactoryLocator
    {
        [ImportMany(typeof(ITransformFactory))]
        public IEnumerable<Lazy<ITransformFactory, ITransformFactoryMetaData>> Factories { get; set; }
    }
}
