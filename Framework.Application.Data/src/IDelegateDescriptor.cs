/*
 * Declares a descriptor that exposes only the Type it describes.
 */
namespace Framework.Application.Data
{
    using System;

    public interface IDelegateDescriptor
    {
        Type Type { get; }
    }
}
