/*
 * Runs the wizard page that builds the column list of a fixed-length file. On arrival it reads the
 * column layout from FixedLengthSchema as name and width pairs. It marks the table writable only
 * when the file is in the file system. It then rebuilds the table's properties when the column
 * count changed, or renames and renumbers them when it did not, and wraps each property in a
 * FixedLengthColumnViewModel for the list. Leaving the page is allowed only when the schema
 * reports that the line width matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.FixedLength;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthColumnListViewModel : ListViewModel<DataProperty>, IWizardPageViewModel
    {
        private readonly FileConnection _Connection;

        private FileConnection Connection { get { return _Connection; } }

        public DataEntity Table
        {
            // The first entity is created on demand, so reading Table never fails on an empty
            // source but does add an entity to it.
            get
            {
                if (Connection.Source.Entities.Count == 0)
                {
                    Connection.Source.Entities.Add(new DataEntity());
                }
                return Connection.Source.Entities[0];
            }
        }

        public FixedLengthColumnListViewModel(FileConnection connection) : base(false)
        {
            _Connection = connection;
        }

        private void InsertItems()
        {
            if (Items.Count > 0)
            {
                Items.Clear();
            }
            foreach (var item in Table.Properties)
            {
                Items.Add(new FixedLengthColumnViewModel(Connection, item));
            }
            // Items[0] is selected when there is at least one property.
            if (Items.Count > 0)
            {
                SelectedItem = Items[0];
            }
        }

        /// <summary>
        /// Existing properties are discarded, so any type, size or format edits are lost; names and
        /// widths come straight from the columns.
        /// </summary>
        private void Insert(DataEntity table, IList<Tuple<string, int>> columns, bool schemaOnFirstRow)
        {
            if (table.Properties.Count > 0)
            {
                table.Properties.Clear();
            }
            for (int i = 0; i < columns.Count; i++)
            {
                var h = Create(columns[i].Item1, columns[i].Item2, i);
                table.Properties.Add(h);
            }
        }

        /// <summary>
        /// Called only when the counts are equal, so columns[i] is always in range. Types and sizes
        /// are kept; only names and ordinals change. Example: without a schema row, a property at
        /// index 2 with an empty name becomes "Column 2".
        /// </summary>
        private void Update(DataEntity table, IList<Tuple<string, int>> columns, bool schemaOnFirstRow)
        {
            for (int i = 0; i < table.Properties.Count; i++)
            {
                if (schemaOnFirstRow)
                {
                    table.Properties[i].Name = columns[i].Item1;
                }
                if (string.IsNullOrEmpty(table.Properties[i].Name))
                {
                    table.Properties[i].Name = string.Format("Column {0}", i);
                }
                table.Properties[i].Ordinal = i;
            }
        }

        private DataProperty Create(string columnName, int length, int index)
        {
            var p = new DataProperty();
            p.Name = columnName;
            // Identifier is kept equal to Name, as the column view model's Name setter also does.
            p.Identifier = columnName;
            p.Ordinal = index;
            // The column width is the only input to the property's type information.
            p.TypeInfo = TypeInfo.Create(length);
            return p;
        }

        public bool CanNavigateFrom<TPayload>(TPayload payLoad)
        {
            return (new FixedLengthSchema()).MatchLineWidth(Connection);
        }

        public void OnNavigateTo<TPayload>(TPayload payLoad)
        {
            var columns = (new FixedLengthSchema()).GetSchema(Connection);
            var df = new DataFile(Connection);
            var canWrite = df.InFileSystem;
            var table = Table;
            table.CanInsert = canWrite;
            table.CanUpdate = canWrite;
            table.CanDelete = canWrite;
            // A changed column count means the stored layout no longer fits, so it is rebuilt
            // rather than patched.
            if (table.Properties.Count != columns.Count)
            {
                Insert(table, columns, Connection.SchemaOnFirsRow);
            }
            else
            {
                Update(table, columns, Connection.SchemaOnFirsRow);
            }
            InsertItems();
            // The column count is stored only when the first row carries the schema.
            if (Connection.SchemaOnFirsRow)
            {
                Connection.Keys["NumberOfColumns"] = columns.Count;
            }
        }
    }
}
