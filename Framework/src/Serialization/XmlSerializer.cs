/*
 * Reads and writes T as XML using a System.Xml.Serialization serializer obtained from
 * XmlSerializerFactory when the instance is built, with one pair of overloads for file paths and
 * another for streams.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Framework.Serialization
{
    public class XmlSerializer<T> : ISerializer<T>
        where T : class
    {
        private readonly XmlSerializer _Serializer;
        private XmlSerializer Serializer { get { return _Serializer; } }

        public XmlSerializer()
        {
            _Serializer = XmlSerializerFactory.Create<T>();
        }

        #region ISerializer<T> Members

        public void Serialize(string target, T obj)
        {
            using (TextWriter writer = new StreamWriter(target))
            {
                Serializer.Serialize(writer, obj);
                writer.Close();
            }
        }

        public void Serialize(Stream target, T obj)
        {
            // Writes UTF-8 without a byte order mark through a 1024-character buffer, and
            // leaveOpen keeps the caller's stream open after the writer is disposed.
            using (TextWriter writer = new StreamWriter(target, new UTF8Encoding(false), 1024, true))
            {
                Serializer.Serialize(writer, obj);
                writer.Close();
            }
        }

        public T Deserialize(string source)
        {
            using (TextReader reader = new StreamReader(source))
            {
                object result = Serializer.Deserialize(reader);
                reader.Close();

                return result as T;
            }
        }

        public T Deserialize(Stream stream)
        {
            using (TextReader reader = new StreamReader(stream))
            {
                // The stream is rewound to the start before reading, which needs a seekable
                // stream; the reader then closes it on dispose, unlike the Serialize overload.
                stream.Position = 0;
                object result = Serializer.Deserialize(reader);
                reader.Close();

                // A deserialized object that is not a T comes back as null.
                return result as T;
            }
        }
        #endregion
    }
}
