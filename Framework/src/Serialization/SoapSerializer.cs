/*
 * Serializes a T with SoapFormatter, either to a stream or to a file path. The path overloads
 * create or truncate the target file, or open a source file that must already exist. They then
 * pass the stream to the stream overloads.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace Framework.Serialization
{
    public class SoapSerializer<T> : ISerializer<T>
        where T : class
    {
        private readonly SoapFormatter _Formatter;
        private SoapFormatter Formatter { get { return _Formatter; } }

        public SoapSerializer()
        {
            _Formatter = new SoapFormatter();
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
            Formatter.Serialize(target, obj);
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
            // The as cast gives null, not an exception, when the stream holds an object of another
            // type. Formatter errors still throw.
            return Formatter.Deserialize(source) as T;
        }
        #endregion
    }
}
