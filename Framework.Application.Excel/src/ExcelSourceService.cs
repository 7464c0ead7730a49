/*
 * Checks and serves Excel data sources whose connection is a file connection, and creates the
 * definition and manipulation objects that wrap such a source.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using System.IO;

namespace Framework.Application.Excel
{
    public class ExcelSourceService : IDataSourceService
    {
        #region IDataSourceService members

        public bool IsAvailable(IDataSource source)
        {
            // Any exception while getting the connection or checking the path counts as
            // unavailable, as do a null source and a non-file connection.
            try
            {
                if (source == null) return false;
                var fileConnection = source.GetConnection() as IFileConnection;
                if (fileConnection == null) return false;
                return File.Exists(fileConnection.HostName);
            }
            catch {}
            return false;
        }

        public IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new ExcelSourceDefinition(source);
        }

        public IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new ExcelSourceManipulation(source);
        }

        #endregion
    }
}
