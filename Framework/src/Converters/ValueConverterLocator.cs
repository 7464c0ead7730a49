using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Framework.Converters
{
    /// <summary>
    /// Filled by MEF composition with every exported IValueConverter and its metadata.
    /// </summary>
    public sealed class ValueConverterLocator : IValueConverterLocator
    {
        [ImportMany(typeof(IValueConverter))]
        public IEnumerable<Lazy<IValueConverter, IConverterMetaData>> Converters { get; set; }
    }
}
