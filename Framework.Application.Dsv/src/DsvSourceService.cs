/*
 * Entry point for DSV data sources: it says whether a source is usable and hands out the
 * definition and manipulation objects that wrap it.
 */
using Framework.Application.Data;
using Framework.Application.Dsv.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos para la definición y manipulación de datos de un repositorio DSV
    /// </summary>
    public class DsvSourceService : IDataSourceService
    {
        public bool IsAvailable(IDataSource source)
        {
            // Availability means only that the source is non-null, its connection is a file
            // connection and that file exists; the contents are not parsed, and any exception
            // yields false.
            try
            {
                if (source == null)
                {
                    return false;
                }

                var connection = source.GetConnection() as IFileConnection;

                if (connection == null)
                {
                    return false;
                }

                return new DataFile(connection).Exists;
            }
            catch
            {
                return false;
            }
        }
        public IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new DsvSourceDefinition(source);
        }
        public IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new DsvSourceManipulation(source);
        }
    }
}
