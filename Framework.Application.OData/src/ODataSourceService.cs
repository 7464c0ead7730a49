/*
 * Reports whether an OData data source is usable by reading its connection's $metadata document
 * through ODataSchema. It also hands out definition and manipulation objects for the source.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.OData
{
    public class ODataSourceService : IDataSourceService, IProviderService, ILoggable
    {
        #region IDataSourceService Members

        public bool IsAvailable(IDataSource source)
        {
            try
            {
                // A missing source or connection counts as unavailable. Any exception while
                // fetching or parsing the metadata is reported as false instead of being thrown.
                if (source == null || source.GetConnection() == null)
                {
                    return false;
                }

                return new ODataSchema().GetSchema(source.GetConnection()) != null;
            }
            catch
            {
                return false;
            }
        }

        public IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new NotImplementedDataDefinition<IDataSource>(source);
        }

        public IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new NotImplementedDataManipulation<IDataSource>(source);
        }

        #endregion
    }
}
