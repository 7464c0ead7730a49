using System.IO;
using Ionic.Zip;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// A document kept as entries of a zip archive.
    /// </summary>
    public abstract class ZipFileObject : ObservableObject, IFileObject
    {
        public abstract void New();

        public void Open(string source)
        {
            using (var zip = ZipFile.Read(source))
                OpenZipFile(zip);
        }

        public void Open(Stream source)
        {
            using (var zip = ZipFile.Read(source))
                OpenZipFile(zip);
        }

        public void Save(string target)
        {
            using (var zip = new ZipFile())
            {
                SaveZipFile(zip);
                zip.Save(target);
            }
        }

        public void Save(Stream target)
        {
            using (var zip = new ZipFile())
            {
                SaveZipFile(zip);
                zip.Save(target);
            }
        }

        protected abstract void OpenZipFile(ZipFile zip);

        protected abstract void SaveZipFile(ZipFile zip);
    }
}
