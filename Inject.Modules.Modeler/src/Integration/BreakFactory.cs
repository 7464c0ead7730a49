using Inject.Models.Modeler;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="Break" /> types.
    /// </summary>
    public sealed class BreakFactory
    {
        /// <summary>
        /// Creates a new <see cref="Break"/> row in the table.
        /// </summary>
        /// <param name="table">The <see cref="Table" /> of the row to be created.</param>
        /// <returns>The new <see cref="Break"/> row.</returns>
        public static Break Create(Table table)
        {
            return Build(table, RowFactory.Create<Break>(table));
        }

        /// <summary>
        /// Inserts a new <see cref="Break"/> row before the given row.
        /// </summary>
        /// <param name="row">The <see cref="Row" /> to insert before.</param>
        /// <returns>The new <see cref="Break"/> row.</returns>
        public static Break InsertBefore(Row row)
        {
            return Build(row.Table, RowFactory.InsertBefore<Break>(row));
        }

        /// <summary>
        /// Inserts a new <see cref="Break"/> row after the given row.
        /// </summary>
        /// <param name="row">The preceding  <see cref="Row" />.</param>
        /// <returns>The new <see cref="Break"/> row.</returns>
        public static Break InsertAfter(Row row)
        {
            return Build(row.Table, RowFactory.InsertAfter<Break>(row));
        }

        /// <summary>
        /// Break rows always get an empty name, whatever name RowFactory gave them.
        /// </summary>
        private static Break Build(Table table, Break row)
        {
            row.Name = string.Empty;
            return row;          
        }
    }
}
