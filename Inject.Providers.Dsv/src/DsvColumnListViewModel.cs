/*
 * Builds the columns page of the delimited-file connection wizard. On navigation it reads the
 * file's column names through DsvSchema. If the column count changed, it rebuilds the properties
 * of the connection's single table. Otherwise it only renames and renumbers them, which keeps each
 * column's type, size and format. It then wraps every property in a DsvColumnViewModel for the
 * list, and shows any error in a message box instead of letting it escape.
 */
using System;
using System.Windows;
using Framework.Presentation;
using Framework.Application.Dsv;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvColumnListViewModel : ListViewModel<DataProperty>, IWizardPageViewModel
	{
		private readonly FileConnection _Connection;

		private FileConnection Connection { get { return _Connection; } }

		public DataEntity Table
		{
			get
			{
				// The getter creates the first entity on demand, so a delimited file always has
				// exactly one table at index 0.
				if (Connection.Source.Entities.Count == 0)
					Connection.Source.Entities.Add(new DataEntity());
				return Connection.Source.Entities[0];
			}
		}

		public DsvColumnListViewModel(FileConnection connection) : base(false)
		{
			_Connection = connection;
		}

		private void InsertItems()
		{
			if (Items.Count > 0)
				Items.Clear();

			foreach (var column in Table.Properties)
				Items.Add(new DsvColumnViewModel(Connection, column));

			SelectedItem = Items[0];
		}

		private void Insert(DataEntity table, System.Collections.Generic.IList<string> columns, bool schemaOnFirstRow)
		{
			if (table.Properties.Count > 0)
				table.Properties.Clear();

			for (int i = 0; i < columns.Count; i++)
			{
				// Without a header row the names come from the position, e.g. three columns give
				// "Column 0", "Column 1", "Column 2"; every new column starts as a string of size
				// 255.
				var item = Create(schemaOnFirstRow ? columns[i] : String.Format("Column {0}", i), i);
				table.Properties.Add(item);
			}
		}

		private void Update(DataEntity table, System.Collections.Generic.IList<string> columns, bool schemaOnFirstRow)
		{
			// Update is called only when the property count equals the schema length, so
			// columns[i] is in range for every i.
			for (int i = 0; i < table.Properties.Count; i++)
			{
				if (schemaOnFirstRow)
					table.Properties[i].Name = columns[i];

				// A blank header cell falls back to the positional name, so no column is left
				// unnamed.
				if (String.IsNullOrEmpty(table.Properties[i].Name))
					table.Properties[i].Name = String.Format("Column {0}", i);

				table.Properties[i].Ordinal = i;
			}
		}

		private DataProperty Create(string column, int index)
		{
			var type = typeof(string);
			var item = new DataProperty() { Name = column, Identifier = column, Ordinal = index };
			item.TypeInfo = new TypeInfo() { Type = type, Name = type.Name, Size = 255 };
			return item;
		}

		#region IViewModel implementation

		public bool CanNavigateFrom<TPayload>(TPayload payLoad)
		{
			return true;
		}

		public void OnNavigateTo<TPayload>(TPayload payLoad)
		{
			try
			{
				var schema = new DsvSchema().GetSchema(Connection);

				var file = new DataFile(Connection);

				var table = Table;
				table.CanInsert = file.InFileSystem;
				table.CanUpdate = file.InFileSystem;
				table.CanDelete = file.InFileSystem;
				// A changed column count discards all earlier column settings, while an equal
				// count keeps them.
				if (table.Properties.Count != schema.Length)
					Insert(table, schema, Connection.SchemaOnFirsRow);
				else
					Update(table, schema, Connection.SchemaOnFirsRow);
				InsertItems();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Properties.Resources.DialogTitle, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		#endregion
	}
}
