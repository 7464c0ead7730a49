/*
 * Describes a file format by content type, format name, format type and version, and flags whether
 * it is the default.
 */
using System;

namespace Framework.Application.Infrastructure
{
    public interface IFileMetaData
    {
        string ContentType { get; }
        string FormatName  { get; }
        string FormatType { get; }
        string Version  { get; }
        bool IsDefault { get; }
    }
}
