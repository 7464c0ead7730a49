using System;
using System.IO;

namespace Framework.Application.Data
{
    /// <summary>
    /// Resolves a data file from the connection's HostName, which can be a local path or a URL.
    /// </summary>
    public sealed class DataFile
    {
        private readonly IConnection _Connection;

        private IConnection Connection
        {
            get
            {
                return _Connection;
            }
        }
        
        public string FilePath
        {
            get
            {
                return GetFilePath(Connection.HostName);
            }
        }

        public bool InFileSystem
        {
            get
            {
                return IsInFileSystem(Connection.HostName);
            }
        }

        public bool Exists
        {
            get
            {
                return CheckIfExists(Connection.HostName);
            }
        }

        public DataFile(IConnection connection)
        {
            _Connection = connection;
        }

        public DataFile(IDataSource source)
            :
            this(source.GetConnection())
        {
        }

        /// <summary>
        /// Every constructor ends up at the entity's or data source's connection.
        /// </summary>
        public DataFile(IDataEntity entity)
            :
            this(entity.GetDataSource().GetConnection())
        {
        }

        /// <summary>
        /// Null, empty, rooted and remote values come back unchanged. For example, "data.csv" with
        /// an application Uri of "C:\App\app.exe" becomes "C:\App\data.csv".
        /// </summary>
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

            // A missing host reports as not existing.
            if (String.IsNullOrEmpty(filePath))
                return false;

            if (IsInFileSystem(filePath))
                return File.Exists(filePath);

            // Uses HttpAdapter's default 100000 ms timeout, and any request failure counts as not
            // existing.
            return new HttpAdapter().Exists(filePath);
        }
    }
}
