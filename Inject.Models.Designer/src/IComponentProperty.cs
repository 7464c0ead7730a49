/*
 * Element property that also reports whether it should be serialized.
 */
using System;
using System.ComponentModel;

namespace Inject.Models.Designer
{
    public interface IComponentProperty : IElementProperty
    {
        bool Serializable { get; }
    }
}
