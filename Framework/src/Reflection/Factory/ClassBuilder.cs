/*
 * Fills a Class with a Property wrapper for each public and non-public instance property of its
 * type, then returns the same instance. Two properties with the same member Name make
 * MemberSet.Add throw.
 */
using System;
using System.Reflection;

namespace Framework.Reflection.Factory
{
    internal sealed class ClassBuilder
    {
        private ClassBuilder()
        { }

        internal static Class Build(Class entity)
        {
            PropertyInfo[] properties = entity.Type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (PropertyInfo property in properties)
            {
                var p = new Property(property);
                entity.Properties.Add(p);
            }

            return entity;
        }
    }
}
