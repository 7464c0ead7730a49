/*
 * Declares a descriptor that maps Guids to 16-bit indexes and back.
 */
namespace Framework.Application.Data
{
    using System;

    public interface IItemDescriptor
    {
        Guid Uid { get; }
        Guid[] Keys { get; }

        UInt16 this[Guid uid] { get ; }
        Guid this[UInt16 index] { get; }
    }
}
