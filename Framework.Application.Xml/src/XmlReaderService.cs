/*
 * Loads an XML data file into a DataSet for reading and finds one entity's table in it by the
 * entity's Identifier.
 */
#region using

using System.Linq;
using System.Data;
using System.Xml;

using Framework.Application.Data;

#endregion

namespace Framework.Application.Xml
{
    public class XmlReaderService
    {
        #region Data

        public DataSet GetData(IFileConnection connection)
        {
            var dataSet = new DataSet();
            var file = new DataFile(connection);

            // A missing file gives an empty DataSet, so GetTable then returns null.
            if (file.Exists)
            {
                // DTDs are parsed only when the connection's DtdProcessing key is true. Otherwise
                // a document containing a DTD fails to load. The null resolver means no external
                // resource is fetched.
                var dtdProcessing = connection.GetKey<bool>(XmlConnectionService.DtdProcessing) ? DtdProcessing.Parse : DtdProcessing.Prohibit;

                using (var reader = XmlReader.Create(file.FilePath, new XmlReaderSettings { DtdProcessing = dtdProcessing, XmlResolver = null }))
                {
                    dataSet.ReadXml(reader);
                }
            }

            return dataSet;
        }

        #endregion

        #region Table

        public DataTable GetTable(IDataEntity entity)
        {
            var dataTable = GetData(entity.GetDataSource().GetConnection() as IFileConnection);

            return dataTable.Tables.Cast<DataTable>().SingleOrDefault(t => t.TableName == entity.Identifier);
        }

        #endregion
    }
}
