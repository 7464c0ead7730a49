/*
 * Declares a collection of members that can also be looked up and replaced by string key.
 */
using System.Collections.Generic;

namespace Framework.Reflection
{
    public interface IMemberSet<TMember> : ICollection<TMember> where TMember : IMember
    {
        TMember this[string key] { get; set; }
        bool ContainsKey(string key);
    }
}
