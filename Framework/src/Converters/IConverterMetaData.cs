/*
 * Declares descriptive data for a converter: identifiers plus its source and target types.
 */
using System;

namespace Framework.Converters
{
    public interface IConverterMetaData
    {
        string Id { get; }
        string Name { get; }
        Type Source { get; }
        Type Target { get; }
    }
}
