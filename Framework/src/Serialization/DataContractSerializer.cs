/*
 * Writes and reads a T as XML with a DataContractSerializer, built once for typeof(T) in the
 * constructor. The path overloads create or truncate the target file, or open a source file that
 * must already exist. They then pass the stream to the stream overloads.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Framework.Serialization
{
    public class DataContractSerializer<T> : ISerializer<T>
        where T : class
    {
        private readonly System.Runtime.Serialization.DataContractSerializer _Serializer;
        private System.Runtime.Serialization.DataContractSerializer Serializer { get { return _Serializer; } }

        public DataContractSerializer()
        {
            _Serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
        }

        #region ISerializer<T> Members

        public void Serialize(string target, T obj)
        {
            using (var stream = new FileStream(target, FileMode.Create))
            {
                Serialize(stream, obj);
                stream.Close();
            }
        }

        public void Serialize(Stream target, T obj)
        {
            Serializer.WriteObject(target, obj);
        }

        public T Deserialize(string source)
        {
            using (var stream = new FileStream(source, FileMode.Open))
            {
                object result = Deserialize(stream);
                stream.Close();

                return result as T;
            }
        }

        public T Deserialize(Stream source)
        {
            // ReadObject reads the stream as XML for type T. The as cast turns a result of another
            // type into null.
            return Serializer.ReadObject(source) as T;
        }
        #endregion
    }
}
