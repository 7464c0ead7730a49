/*
 * Treats a connection's HostName as a local file path, resolving a relative path against the
 * directory of the application's Uri, and checks whether that file exists. An empty HostName
 * counts as not existing.
 */
using System;
using System.IO;

namespace Framework.Application.Data
{
    public class LocalFile
    {
        public static string GetPath(IConnection connection)
        {
            String filePath = connection.HostName;

            if (!String.IsNullOrEmpty(filePath))
            {
                if (!Path.IsPathRooted(filePath))
                {
                    filePath = Path.Combine(Path.GetDirectoryName(connection.GetProvider().GetApplication().Uri), filePath);
                }
            }

            return filePath;
        }

        public static bool Exists(IConnection connection)
        {
            String filePath = GetPath(connection);

            return
                String.IsNullOrEmpty(filePath) ?
                false : File.Exists(filePath);
        }
    }
}
