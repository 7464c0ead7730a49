/*
 * Deletes all data of one entity by clearing the rows of its table and writing the whole data set
 * back to the source's file.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlEntityManipulation : IDataManipulation
    {
        #region Creation

        public XmlEntityManipulation(IDataEntity entity)
        {
            Entity = entity;
        }

        #endregion

        private IDataEntity Entity { get; set; }

        #region IDataManipulation Members

        public bool CanDelete
        {
            get { return true; }
        }

        public void Delete()
        {
            var writer = new XmlWriterService();
            var table = writer.GetTable(Entity);

            // Clear removes rows only, so the table's columns stay in the written schema.
            table.Clear();
            writer.WriteData(Entity, table);
        }

        #endregion
    }
}
