/*
 * Loads and saves a source's whole XML data file as one DataSet for the writing classes. When the
 * file is missing, GetData builds empty tables from the source's entities and properties, so a
 * later write creates the file. WriteData writes the complete DataSet with its schema to the data
 * file's path.
 */
#region using

using System.Linq;
using System.Data;
using System.Xml;

using Framework.Application.Data;

#endregion

namespace Framework.Application.Xml
{
    public class XmlWriterService
    {
        #region Data

        private DataSet Create(IDataSource source)
        {
            var dataSet = new DataSet();

            // One table per entity, each named by the entity's Identifier.
            foreach (var entity in source.GetEntities())
            {
                dataSet.Tables.Add(Create(entity));
            }

            return dataSet;
        }

        #endregion

        #region Table

        private DataTable Create(IDataEntity entity)
        {
            var dataTable = new DataTable(entity.Identifier);

            foreach (var property in entity.GetProperties())
            {
                dataTable.Columns.Add(Create(dataTable.Columns, property));
            }

            return dataTable;
        }

        #endregion

        #region Columns

        private DataColumn Create(DataColumnCollection columns, IDataProperty property)
        {
            // A column takes the property's Name unless the table already has a column with that
            // name, in which case it takes the Identifier. Two properties named Price give one
            // column Price and one column named by the second property's Identifier.
            if (columns.OfType<DataColumn>().Count(c => c.ColumnName == property.Name) == 0)
            {
                return new DataColumn(property.Name, property.PropertyType);
            }

            return new DataColumn(property.Identifier, property.PropertyType);
        }

        #endregion

        #region Write / Read

        public DataSet GetData(IDataSource source)
        {
            var dataSet = new DataSet();
            var file = new DataFile(source.GetConnection());

            if (file.Exists)
            {
                // DTDs are parsed only when the DtdProcessing key is true. Otherwise they are
                // prohibited, and the null resolver fetches no external resource.
                var dtdProcessing = (source.GetConnection().GetKey<bool>(XmlConnectionService.DtdProcessing)) ? DtdProcessing.Parse : DtdProcessing.Prohibit;

                using (var reader = XmlReader.Create(file.FilePath, new XmlReaderSettings { DtdProcessing = dtdProcessing, XmlResolver = null }))
                {
                    dataSet.ReadXml(reader);
                }
            }
            else
            {
                // The DataSet built here names each table after its entity's Identifier, as
                // GetTable looks it up.
                dataSet = Create(source);
            }

            return dataSet;
        }

        public DataTable GetTable(IDataEntity entity)
        {
            var dataTable = GetData(entity.GetDataSource());

            // Returns null when no table carries the entity's Identifier.
            return dataTable.Tables.Cast<DataTable>().SingleOrDefault(t => t.TableName == entity.Identifier);
        }

        public void WriteData(IDataSource source, DataSet dataSet)
        {
            var file = new DataFile(source.GetConnection());

            // A missing file is created with the data.
            dataSet.WriteXml(file.FilePath, XmlWriteMode.WriteSchema);
        }

        public void WriteData(IDataEntity entity, DataTable table)
        {
            // The table's owning DataSet is written, so every table of the source is saved, not
            // only this one.
            WriteData(entity.GetDataSource(), table.DataSet);
        }

        #endregion

    }
}
