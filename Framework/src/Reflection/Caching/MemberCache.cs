/*
 * Caches IMember wrappers under a key made of the declaring type's full name, a dot and the member
 * name, for example "System.String.Length". Find only looks a key up. Add always builds a fresh
 * member through MemberFactory and puts it in the cache, even when the result is null.
 */
using System;

using Framework.Caching;
using Framework.Reflection.Factory;

namespace Framework.Reflection.Caching
{
    public class MemberCache<TContainer> : IMemberCache
        where TContainer : ICacheCollection<string, IMember>, new()
    {
        private readonly TContainer _Cache;
        private TContainer Cache { get { return _Cache; } }

        #region IMemberCache Members

        public bool Find(Type declaringType, string memberName, out IMember member)
        {
            return Cache.TryGetValue(declaringType.FullName + "." + memberName, out member);
        }

        public void Add(Type declaringType, string memberName, out IMember member)
        {
            member = MemberFactory.Create(declaringType, memberName);
            Cache.Put(declaringType.FullName + "." + memberName, member);
        }

        #endregion

        public MemberCache()
        {
            _Cache = new TContainer();
        }
    }
}
