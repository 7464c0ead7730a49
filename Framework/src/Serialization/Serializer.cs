/*
 * Static facade that creates a fresh S for every call and forwards to it, so calls share no
 * serializer state. For example, Serializer<DataContractSerializer<Foo>, Foo>.Deserialize(path)
 * reads a Foo from a file.
 */
using System.IO;

namespace Framework.Serialization
{
    public sealed class Serializer<S, T> where S : ISerializer<T>, new()
                                         where T : class
    {
        public static void Serialize(string target, T obj)
        {
            S serializer = new S();
            serializer.Serialize(target, obj);
        }

        public static void Serialize(Stream target, T obj)
        {
            S serializer = new S();
            serializer.Serialize(target, obj);
        }

        public static T Deserialize(string source)
        {
            S serializer = new S();
            return serializer.Deserialize(source);
        }

        public static T Deserialize(Stream source)
        {
            S serializer = new S();
            return serializer.Deserialize(source);
        }
    }
}
