/*
 * Wires up the XML provider's source-level services. Availability is delegated to
 * XmlConnectionService with the source's connection, and definition and manipulation requests get
 * the source-level classes.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlSourceService : IDataSourceService
    {
        #region IDataSourceService Members

        public bool IsAvailable(IDataSource source)
        {
            var service = new XmlConnectionService();

            // Any error while the schema is read yields false instead of an exception.
            return service.IsAvailable(source.GetConnection());
        }

        public IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new XmlSourceDefinition(source);
        }

        public IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new XmlSourceManipulation(source);
        }

        #endregion
    }
}
