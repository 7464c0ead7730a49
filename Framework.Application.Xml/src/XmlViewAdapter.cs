/*
 * Returns one page of an entity's rows as a DataView over a copy of those rows, read through
 * XmlReaderService.
 */
#region using

using System.Linq;
using System.Data;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlViewAdapter : IDataViewAdapter
    {
        public XmlViewAdapter(IDataEntity entity)
        {
            _Entity = entity;
        }

        private readonly IDataEntity _Entity;
        protected IDataEntity Entity
        {
            get
            {
                return _Entity;
            }
        }

        #region IDataViewAdapter Members

        public DataView Select(int start, int limit)
        {
            var table = new XmlReaderService().GetTable(Entity);

            if (table == null)
            {
                return new DataView();
            }

            // start counts from 1: start 11 with limit 10 skips 10 rows and takes rows 11 to 20. A
            // start of 0 or less skips nothing.
            var rows = table.AsEnumerable().Skip(start - 1).Take(limit).ToList();

            // CopyToDataTable throws on an empty sequence, so an empty page returns a bare
            // DataView instead.
            if (rows.Count == 0)
            {
                return new DataView();
            }

            return rows.CopyToDataTable().AsDataView();
        }

        #endregion
    }
}
