using Framework.Integration;
using Inject.Models.Modeler;
using CommonServiceLocator;
using System;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="Row" /> instances in a table.
    /// </summary>
    public sealed class RowFactory
    {
        public static T Create<T>(Table table) where T : Row, new()
        {
            return Insert<T>(table, table.Rows.Count);
        }

        public static T InsertBefore<T>(Row row) where T : Row, new()
        {
            return Insert<T>(row.Table, row.Table.Rows.IndexOf(row));
        }

        public static T InsertAfter<T>(Row row) where T : Row, new()
        {
            return Insert<T>(row.Table, row.Table.Rows.IndexOf(row) + 1);
        }

        private static T Insert<T>(Table table, int index) where T : Row, new()
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<T>();
                item.Creation = DateTime.Now;
                table.Rows.Insert(index, item);
                return item;
            }
        }
    }
}
