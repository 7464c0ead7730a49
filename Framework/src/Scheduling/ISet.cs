/*
 * Extends IList with set-style Add and AddAll that return bool, plus First.
 */
using System.Collections;

namespace Framework.Scheduling
{
    public interface ISet : IList
    {
        bool Add(object obj);
        bool AddAll(ICollection c);
        object First();
    }
}
