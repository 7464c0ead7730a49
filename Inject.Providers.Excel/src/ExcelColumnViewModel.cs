/*
 * Wraps one DataProperty as a row in the column list. It exposes the property's type for editing,
 * along with the shared list of types the row may choose from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Framework.Events;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	public class ExcelColumnViewModel : ListViewItemModel<DataProperty>
	{
		#region constructor
		public ExcelColumnViewModel(DataProperty item, IEnumerable<Type> types)
			: base(item)
		{
			_Types = types;
		}
		#endregion
		#region public properties
		public Type PropertyType
		{
			get { return Item.PropertyType; }
			set 
			{
				// Compares and writes through TypeInfo.Type, while the getter reads
				// Item.PropertyType. The change notice is raised only when the value actually
				// differs.
				if (Item.TypeInfo.Type != value)
                {
					Item.TypeInfo.Type = value;
					RaisePropertyChanged(() => PropertyType);
                }
			}
		}

		private readonly IEnumerable<Type> _Types;
		public IEnumerable<Type> Types
		{
			get { return _Types; }
		}
		#endregion
	}
}
