/*
 * Declares the Type and Name shared by IClass and IMember.
 */
using System;

namespace Framework.Reflection
{
    public interface ITypeable
    {
        Type Type { get; }
        string Name { get; }
    }
}
