/*
 * Exposes a settable sequence of lazily created value converters paired with their metadata.
 */
using System;
using System.Collections.Generic;

namespace Framework.Converters
{
    public interface IValueConverterLocator
    {
        IEnumerable<Lazy<IValueConverter, IConverterMetaData>> Converters { get; set; }
    }
}
