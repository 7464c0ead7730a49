/*
 * Contract for a designable component: a ComponentModel IComponent and model element exposing a
 * target type, a stereotype and binder-based member get and set.
 */
using System;
using System.Dynamic;
using System.ComponentModel;

namespace Inject.Models.Designer
{
    public interface IComponentDescriptor : IComponent, Inject.Models.IElement
    {
        Type TargetType { get; }
        Stereotype Stereotype { get; set; }

        bool TryGetMember(GetMemberBinder binder, out object result);
        bool TrySetMember(SetMemberBinder binder, object value);
    }
}
