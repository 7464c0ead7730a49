/*
 * Exposes the Type that an adapter targets.
 */
using System;

namespace Framework.Application.Infrastructure
{
    public interface ITypeAdapter
    {
        Type TargetType { get; }
    }
}
