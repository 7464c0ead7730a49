/*
 * Decides whether a data source can be used as a fixed-length file and hands out its definition
 * and manipulation objects. A source is available only when its connection is a file connection
 * whose DataFile exists. A null source, another connection type or any exception gives false.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.FixedLength
{
    public class FixedLengthSourceService : IDataSourceService
    {
        public bool IsAvailable(IDataSource source)
        {
            try
            {
                if (source == null)
                {
                    return false;
                }

                var connect = source.GetConnection() as IFileConnection;

                if (connect == null)
                {
                    return false;
                }

                var file = new DataFile(connect);

                return file.Exists;
            }
            catch
            {
                return false;
            }
        }

        public IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new FixedLengthSourceDefinition(source);
        }

        public IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new FixedLengthSourceManipulation(source);
        }
    }
}
