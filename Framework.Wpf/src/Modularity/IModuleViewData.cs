/*
 * Describes a module view by key type, view type, rank and name.
 */
using System;

namespace Framework.Modularity
{
    public interface IModuleViewData
    {
        Type Key { get; }
        Type Type { get; }
        int Rank { get; }
        string Name { get; }
    }
}
