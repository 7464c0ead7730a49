/*
 * Row for one table on the tables page. It builds its column list once, in the constructor, from
 * the entity's properties as they stand at that moment.
 */
using System.Diagnostics.CodeAnalysis;

using Framework.Events;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	public class ExcelTableViewModel : ListViewItemModel<DataEntity>
	{
		#region fileds
		private readonly ExcelColumnListViewModel _Columns;
		#endregion
		#region constructor
		public ExcelTableViewModel(DataEntity item)
			: base(item)
		{
			// Later changes to the entity's properties are not reflected until a new row is built.
			_Columns = new ExcelColumnListViewModel(item);
		}
		#endregion
		#region public properties
		public ExcelColumnListViewModel Columns
		{
			get { return _Columns; }
		}
		#endregion
	}
}
