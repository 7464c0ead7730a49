/*
 * View model for the wizard's tables page. Each time the page is entered, OnNavigateTo reads the
 * workbook schema and merges it into the connection's stored entities. It marks everything stale,
 * matches sheets and columns by name, adds new ones, renumbers ordinals, then drops whatever was
 * not seen. The merged entities are finally wrapped in ExcelTableViewModel rows.
 */
using System.Linq;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using Framework.Presentation;
using Framework.Application.Data;
using Framework.Application.Excel;

using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public class ExcelTableListViewModel : ListViewModel<DataEntity>, IWizardPageViewModel
	{
		#region fields
		private readonly FileConnection _Item;
		#endregion
		#region constructor
		public ExcelTableListViewModel(FileConnection connection)
			: base(false)
		{
			_Item = connection;
		}
		#endregion
		#region methods
		private void InsertItems()
		{
			if (Items.Count > 0)
				Items.Clear();

			foreach (DataEntity table in Source.Entities)
				Items.Add(new ExcelTableViewModel(table));

			// Requires at least one entity. With none, Items[0] throws.
			SelectedItem = Items[0];
		}
		#endregion
		#region properties
		public FileConnection Item
		{
			get { return _Item; }
		}

		public DataSource Source
		{
			get { return Item.Source; }
		}
		#endregion
		#region IWizardPageViewModel Members
		public bool CanNavigateFrom<TPayload>(TPayload payLoad)
		{
			return true;
		}

		public void OnNavigateTo<TPayload>(TPayload payLoad)
		{
			DataSet dataSet = new OpenXmlSchema().GetSchema(Item);
			IEnumerable<DataTable> tables = from DataTable table in dataSet.Tables select table;

			// Marks every known entity as unselectable and every column's ordinal as -1. Anything
			// not found again in the schema can then be told apart below.
			foreach (DataEntity entity in Source.Entities)
			{
				entity.CanSelect = false;

				foreach (DataProperty column in entity.Properties)
					column.Ordinal = -1;
			}


			foreach (DataTable table in tables)
			{
				string TableName = table.TableName;
				// SingleOrDefault throws if two stored entities share a name.
				DataEntity entity = Source.Entities.SingleOrDefault(e => e.Name == TableName);

				if (entity == null)
				{
					entity = new DataEntity() { Name = TableName, Identifier = TableName };
					Source.Entities.Add(entity);
				}
					
				entity.CanSelect = true;

				List<DataColumn> columns = table.Columns.Cast<DataColumn>().ToList();

				for (int x = 0; x < columns.Count; x++)
				{
					DataColumn column = columns[x];

					string columnName = column.ColumnName;
					DataProperty property = entity.Properties.SingleOrDefault(c => c.Name == columnName);

					// Only new columns take their type from the schema. Existing columns keep
					// theirs, so a type the user picked survives a reload.
					if (property == null)
					{
						property = new DataProperty();
						entity.Properties.Add(property);
						property.TypeInfo = TypeInfo.Create(column.DataType);
					}

					property.Name = columnName;
					property.Identifier = columnName;
					// The ordinal is the column's position in the sheet's table, so the third
					// column gets 2.
					property.Ordinal = x;
				}
			}


			// Walks backward, so a removal does not shift entries still to be visited.
			for (int e = Source.Entities.Count - 1; e >= 0; e--)
			{
				DataEntity entity = Source.Entities[e];

				if (!entity.CanSelect)
				{
					Source.Entities.Remove(entity);
					continue;
				}

				for (int p = entity.Properties.Count - 1; p >= 0; p--)
				{
					DataProperty property = entity.Properties[p];

					// Columns still at -1 were absent from the schema this time.
					if (property.Ordinal == -1)
						entity.Properties.Remove(property);
				}
			}

			InsertItems();
		}
		#endregion
	}
}
