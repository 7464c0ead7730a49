/*
 * Describes a named, typed property with attributes, read and written through GetValue and
 * SetValue, and both cloneable and comparable.
 */
namespace Inject.Models
{
    public interface IElementProperty : System.ICloneable,
        System.IEquatable<IElementProperty>
    {
        string Name { get; }

        System.Type Type { get; }

        System.Attribute[] Attributes { get; }

        object GetValue();

        void SetValue(object obj);
    }
}
