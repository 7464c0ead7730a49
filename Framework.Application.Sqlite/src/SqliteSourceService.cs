using System.IO;
using Framework.Application.Data;

namespace Framework.Application.Sqlite
{
    public class SqliteSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new SqliteSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new SqliteSourceManipulation(source);
        }

        /// <summary>
        /// A source is its database file, and opening a missing one makes an empty file: a missing
        /// file is unavailable until it is created.
        /// </summary>
        public override bool IsAvailable(IDataSource source)
        {
            return source != null && source.GetConnection() != null && File.Exists(source.GetConnection().HostName) && base.IsAvailable(source);
        }
    }
}
