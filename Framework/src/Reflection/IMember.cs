/*
 * Describes a type member with visibility, read, write and nullability flags, its attributes, and
 * untyped get and set on an instance.
 */
using System;

namespace Framework.Reflection
{
    public interface IMember : ITypeable
    {
        bool Visible { get; }
        bool Readable { get; }
        bool Writeable { get; }
        bool Nullable { get; }
        Attribute[] Attributes { get; }

        object GetValue(object obj);
        void SetValue(object obj, object value);
    }
}
