/*
 * Declares serialization of T to and from either a string target or a Stream.
 */
using System.IO;

namespace Framework.Serialization
{
    public interface ISerializer<T>
    {
        void Serialize(string target, T obj);
        void Serialize(Stream target, T obj);

        T Deserialize(string source);
        T Deserialize(Stream stream);
    }
}
