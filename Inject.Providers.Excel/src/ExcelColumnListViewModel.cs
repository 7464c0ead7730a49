/*
 * Builds the column list for one entity. The constructor fixes the list of offered types, then
 * wraps each property of the entity in an ExcelColumnViewModel that shares that list. The
 * properties are added in ordinal order. DefaultType and CheckAll are bulk setters that push their
 * value down to the column rows whenever it changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Framework.Events;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class ExcelColumnListViewModel : ListViewModel<DataProperty>
	{
		#region constructor
		public ExcelColumnListViewModel(DataEntity entity)
			: base(false)
		{
			// _Types must be set before InsertItems, because each column row is handed Types when
			// it is created.
			_Types = GetTypes(); 

			InsertItems(entity);
		}
		#endregion
		#region methods
		private void InsertItems(DataEntity entity)
		{
			if (Items.Count > 0)
				Items.Clear();

			// Rows follow Ordinal rather than collection order, so properties with ordinals 2, 0,
			// 1 appear as 0, 1, 2. Ties keep their collection order, because OrderBy is stable.
			foreach (DataProperty column in entity.Properties.OrderBy(p => p.Ordinal))
				Items.Add(new ExcelColumnViewModel(column, Types));
		}
		private IEnumerable<Type> GetTypes()
		{
			return new Type[]
			{
				typeof(string), typeof(decimal), typeof(double), typeof(float),
				typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(short),
				typeof(ushort), typeof(byte), typeof(sbyte), typeof(DateTime)
			};
		}
		private void SetDefaultType(Type type)
		{
			// Only checked columns take the new type, and unchecked ones keep theirs. The cast
			// relies on InsertItems having added only ExcelColumnViewModel rows.
			foreach (ExcelColumnViewModel model in from i in Items where i.Checked select i)
                model.PropertyType = type;
		}
		private void SetChecked(bool check)
		{
            foreach (ExcelColumnViewModel model in Items)
                model.Checked = check;            
		}
		#endregion
		#region public properties
		private readonly IEnumerable<Type> _Types;
		public IEnumerable<Type> Types
		{
			get { return _Types; }
		}

		private Type _DefaultType;
		public Type DefaultType
		{
			get { return _DefaultType; }
			set
			{
				// Picking the current default again does nothing, so per-column types changed
				// since then are not overwritten.
				if (_DefaultType != value)
				{
					_DefaultType = value;
					SetDefaultType(value);
				}
			}
		}

		private bool _CheckAll;
		public bool CheckAll
		{
			get { return _CheckAll; }
			set
			{
				// The value is applied only when it flips, so columns toggled one by one
				// afterwards keep their state until CheckAll changes again.
				if(_CheckAll != value)
				{
					_CheckAll = value;
					SetChecked(value);
				}
			}
		}
		#endregion
	}
}
