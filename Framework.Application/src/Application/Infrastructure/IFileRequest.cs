/*
 * Carries a requested file operation together with a type string and a path.
 */
using System;

namespace Framework.Application.Infrastructure
{
    public interface IFileRequest
    {
        string Type { get; }
        string Path { get; }
        FileRequestType Request { get; }
    }
}
