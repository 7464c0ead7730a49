using System.IO;
using Framework.Serialization;
using Ionic.Zip;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// Reads and writes objects as XML entries of a zip archive.
    /// </summary>
    public class ZipFileEntrySerializer
    {
        private readonly ZipFile _Zip;

        public ZipFileEntrySerializer(ZipFile zip)
        {
            _Zip = zip;
        }

        public T LoadZipEntry<T>(string name) where T : class
        {
            var stream = new MemoryStream();
            _Zip[name].Extract(stream);
            return new XmlSerializer<T>().Deserialize(stream);
        }

        public void SaveZipEntry<T>(string name, T obj) where T : class
        {
            var stream = new MemoryStream();
            new XmlSerializer<T>().Serialize(stream, obj);
            _Zip.UpdateEntry(name, stream.ToArray());
        }
    }
}
