/*
 * Turns one DataRowView into a read-only list of column-name/value pairs; the static Create builds
 * the list before the base constructor runs, and no item starts selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Resources;
using System.Data;
using System.Data.Common;

using Framework;
using Framework.Serialization;

namespace Framework.Presentation
{
    public class DataRowViewModel : ReadOnlyCollectionViewModel<Tuple<string, object>>, IDataRowViewModel
    {
        public DataRowViewModel(DataRowView row) : base(Create(row))
        {}

        static IList<Tuple<string, object>> Create(DataRowView row)
        {
            List<Tuple<string, object>> list = new List<Tuple<string, object>>();
            for (int i = 0; i < row.Row.ItemArray.Length; i++)
            {
                // Column i and field i belong together, so pairs keep the table's column order; a
                // null field comes back as DBNull.Value.
                string key = row.Row.Table.Columns[i].ColumnName;
                object value = row.Row[i];

                list.Add(new Tuple<string, object>(key, value));
            }

            return list;
        }
    }
}
