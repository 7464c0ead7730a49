/*
 * Picks a connection's schema location, using SchemaPath when it is set and HostName otherwise,
 * and reports where that location is and whether it exists. Every property reads the connection
 * again on each access, so nothing is cached. A file path is checked on disk, and a URL is checked
 * through an HTTP HEAD or GET request.
 */
using System;
using System.IO;

namespace Framework.Application.Data
{
    /// <summary>
    /// Resolves a connection's schema location. Relative local paths are taken against the
    /// application's directory, and http(s)/ftp URLs are left unchanged.
    /// </summary>
    public sealed class SchemaFile
    {
        private readonly IFileConnection _Connection;

        public string FilePath
        {
            get
            {
                return GetFilePath(SchemaPath);
            }
        }

        public bool InFileSystem
        {
            get
            {
                return IsInFileSystem(SchemaPath);
            }
        }

        public bool Exists
        {
            get
            {
                return CheckIfExists(SchemaPath);
            }
        }

        private string SchemaPath
        {
            get
            {
                return string.IsNullOrEmpty(Connection.SchemaPath) ? Connection.HostName : Connection.SchemaPath;
            }
        }

        private IFileConnection Connection
        {
            get
            {
                return _Connection;
            }
        }

        public SchemaFile(IFileConnection connection)
        {
            _Connection = connection;
        }

        private string GetFilePath(string filePath)
        {
            if (!String.IsNullOrEmpty(filePath))
            {
                if (IsInFileSystem(filePath))
                {
                    if (!Path.IsPathRooted(filePath))
                    {
                        filePath = Path.Combine(Path.GetDirectoryName(Connection.GetProvider().GetApplication().Uri), filePath);
                    }
                }
            }

            return filePath;
        }

        private bool IsInFileSystem(string filePath)
        {
            return !(filePath.StartsWith("http://") || filePath.StartsWith("https://") || filePath.StartsWith("ftp://"));
        }

        private bool CheckIfExists(string filePath)
        {
            filePath = GetFilePath(filePath);

            // An empty location reports false without any check.
            if (String.IsNullOrEmpty(filePath)) return false;
            if (IsInFileSystem(filePath))
                return File.Exists(filePath);

            return new HttpAdapter().Exists(filePath);
        }
    }
}
