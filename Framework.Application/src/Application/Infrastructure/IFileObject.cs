/*
 * Lets an object start a new document, or open and save one either by path string or by stream.
 */
using System.ComponentModel.Composition;
using System.IO;

namespace Framework.Application.Infrastructure
{
    public interface IFileObject
    {
        void New();
        void Open(string source);
        void Open(Stream source);
        void Save(string target);
        void Save(Stream target);
    }
}
