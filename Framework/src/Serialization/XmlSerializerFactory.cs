/*
 * Caches one XmlSerializer per type in a static dictionary, so every Create call for a given type
 * after the first returns the same instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Framework.Serialization
{
    /// <summary>
    /// XmlSerializer工厂
    /// </summary>
    internal sealed class XmlSerializerFactory
    {
        private static readonly Dictionary<Type, XmlSerializer> _Serializers;
        private static Dictionary<Type, XmlSerializer> Serializers { get { return _Serializers; } }
        static XmlSerializerFactory()
        {
            _Serializers = new Dictionary<Type, XmlSerializer>(); 
        }
        /// <summary>
        /// 创建XmlSerializer实例
        /// </summary>
        /// <typeparam name="T">class</typeparam>
        /// <returns></returns>
        public static XmlSerializer Create<T>() where T : class
        {
            XmlSerializer serializer;
            Type type = typeof(T);
            // Lookup and insertion share one lock on the dictionary because Dictionary is not
            // thread-safe; without it, two concurrent first calls for a type could both try to add
            // it.
            lock (Serializers)
            {
                if (!Serializers.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type);
                    Serializers.Add(type, serializer);
                }
            }
            return serializer;
        }
    }
}
