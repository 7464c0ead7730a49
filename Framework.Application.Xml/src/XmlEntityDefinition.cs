/*
 * Schema operations for one entity stored in XML. Creating a table is not supported, and dropping
 * removes the entity's table from the data set loaded for its source.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlEntityDefinition : IDataDefinition
    {
        #region Creation

        public XmlEntityDefinition(IDataEntity entity)
        {
            Entity = entity;
        }

        #endregion

        private IDataEntity Entity { get; set; }

        #region IDataDefinition Members

        public bool CanCreate
        {
            get { return false; }
        }

        public bool CanDrop
        {
            get { return true; }
        }

        public void Create()
        {
            throw new System.NotSupportedException();
        }

        public void Drop()
        {
            var writer = new XmlWriterService();
            var table = writer.GetTable(Entity);

            // Removal happens only when the DataSet allows it, for example when no relation or
            // constraint ties other tables to this one. Otherwise Drop does nothing.
            if (table.DataSet.Tables.CanRemove(table))
            {
                table.DataSet.Tables.Remove(table);

                writer.WriteData(Entity, table);
            }
        }

        #endregion
    }
}
