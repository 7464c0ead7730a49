/*
 * Loads the connection's schema file into a DataSet. A missing file yields an empty DataSet.
 */
#region using

using System.Data;
using System.Xml;

using Framework.Application.Data;

#endregion

namespace Framework.Application.Xml
{
    public class XmlSchemaService
    {
        public DataSet GetSchema(IFileConnection connection)
        {
            var dataSet = new DataSet();
            var file = new SchemaFile(connection);

            if (file.Exists)
            {
                // Unlike the data readers, this reader skips a DTD instead of rejecting it when
                // the DtdProcessing key is false.
                var dtdProcessing = connection.GetKey<bool>(XmlConnectionService.DtdProcessing) ? DtdProcessing.Parse : DtdProcessing.Ignore;

                using (var reader = XmlReader.Create(file.FilePath, new XmlReaderSettings { DtdProcessing = dtdProcessing, XmlResolver = null }))
                {
                    dataSet.ReadXml(reader);
                }
            }

            return dataSet;
        }
    }
}
