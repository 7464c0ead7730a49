/*
 * Reads and writes T as JSON through one configured Newtonsoft serializer, using either a file
 * path or a stream. Null values are left out on write, and unknown JSON members are ignored on
 * read. Reference loops are skipped instead of throwing. With ObjectCreationHandling.Replace,
 * objects and collections are replaced rather than merged into existing defaults. Converters
 * exposes the serializer's converter list so callers can add custom converters before use.
 */
using System.IO;

using Newtonsoft.Json;

namespace Framework.Serialization
{
    public class JsonSerializer<T> : ISerializer<T>
        where T : class
    {
        private readonly Newtonsoft.Json.JsonSerializer _Serializer;
        private Newtonsoft.Json.JsonSerializer Serializer { get { return _Serializer; } }

        public JsonConverterCollection Converters { get { return Serializer.Converters; } }


        public JsonSerializer()
        {
            _Serializer = new Newtonsoft.Json.JsonSerializer();
            _Serializer.NullValueHandling = NullValueHandling.Ignore;
            // With Replace, a collection property initialised in the constructor is replaced by
            // the JSON contents instead of being appended to.
            _Serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            _Serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
            _Serializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        }

        #region ISerializer<T> Members

        public void Serialize(string target, T obj)
        {
            // The string is a file path, and an existing file there is overwritten.
            using (TextWriter writer = new StreamWriter(target))
            {
                Serializer.Serialize(writer, obj);
                writer.Close();
            }
        }

        public void Serialize(Stream target, T obj)
        {
            // The writer is flushed but not disposed, so the caller's stream stays open and usable
            // afterwards.
            TextWriter writer = new StreamWriter(target);
            Serializer.Serialize(writer, obj);
            writer.Flush();
        }

        public T Deserialize(string source)
        {
            using (TextReader reader = new StreamReader(source))
            {
                object result = Serializer.Deserialize(reader, typeof(T));
                reader.Close();

                // A result that is not a T comes back as null rather than throwing.
                return result as T;
            }
        }

        public T Deserialize(Stream stream)
        {
            using (TextReader reader = new StreamReader(stream))
            {
                // Rewinding before the first read makes the whole stream parse even after it was
                // just written, which needs a seekable stream; disposing the reader then closes
                // the stream.
                stream.Position = 0;
                object result = Serializer.Deserialize(reader, typeof(T));
                reader.Close();

                return result as T;
            }
        }
        #endregion
    }
}
