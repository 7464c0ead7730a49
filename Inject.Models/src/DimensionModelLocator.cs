/*
 * Holds the IDimensionModel exports that MEF composition supplies, each created lazily and paired
 * with its metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Models
{
    public sealed class DimensionModelLocator : IDimensionModelLocator
    {
        [ImportMany(typeof(IDimensionModel))]
        public IEnumerable<Lazy<IDimensionModel, IDimensionModelMetaData>> Models { get; set; }
    }
}
