/*
 * Deletes every row of every table in the source's data set and writes the emptied set back to the
 * data file.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlSourceManipulation : IDataManipulation
    {
        #region Creation

        public XmlSourceManipulation(IDataSource source)
        {
            Source = source;
        }

        #endregion

        private IDataSource Source { get; set; }

        #region IDataManipulation Members

        public bool CanDelete
        {
            get { return true; }
        }

        public void Delete()
        {
            var writer = new XmlWriterService();
            var data = writer.GetData(Source);

            // DataSet.Clear keeps the tables and columns. If no file existed, GetData built empty
            // tables from the entities, so the write creates a file holding only the schema.
            data.Clear();
            writer.WriteData(Source, data);
        }

        #endregion
    }
}
