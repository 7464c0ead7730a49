using System;
using System.Collections.Generic;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Inject.Models.Runtime;
using Inject.Providers.Dsv.Properties;

namespace Inject.Providers.Dsv
{
	/// <summary>
	/// The file page of the wizard: file, culture, header row, delimiters and quotes, stored on the
	/// connection under the keys the DSV reader and writer read.
	/// </summary>
	public class DsvConnectionViewModel : FileConnectionViewModel
	{
		public DsvConnectionViewModel(FileConnection connection) : base(connection)
		{
		}

		public IEnumerable<ColumnDelimiter> ColumnDelimiters { get { return (ColumnDelimiter[])Enum.GetValues(typeof(ColumnDelimiter)); } }

		public ColumnDelimiter ColumnDelimiter
		{
			get { return Item.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter); }
			set { Set(ColumnDelimiter, value, () => Item.Keys[DsvConnectionService.ColumnDelimiter] = value); }
		}

		public IEnumerable<RowDelimiter> RowDelimiters { get { return (RowDelimiter[])Enum.GetValues(typeof(RowDelimiter)); } }

		public RowDelimiter RowDelimiter
		{
			get { return Item.GetKey<RowDelimiter>(DsvConnectionService.RowDelimiter); }
			set { Set(RowDelimiter, value, () => Item.Keys[DsvConnectionService.RowDelimiter] = value); }
		}

		public bool FieldQuotes
		{
			get { return Item.GetKey<bool>(DsvConnectionService.FieldQuotes); }
			set { Set(FieldQuotes, value, () => Item.Keys[DsvConnectionService.FieldQuotes] = value); }
		}

		protected override IConnectionService Service { get { return new DsvConnectionService(); } }

		protected override string DefaultExtension { get { return ".csv"; } }

		protected override string FileFilter { get { return string.Format("{0} (*.csv, *.txt)|*.csv;*.txt", Resources.FileFilterName); } }

		protected override void CreateFile(FileConnection connection)
		{
			new DsvFactory().CreateFile(connection);
		}

		protected override string CurrentCultureText { get { return Resources.CurrentCulture; } }

		protected override string DialogTitle { get { return Resources.DialogTitle; } }

		protected override string CreateEmptyFileText { get { return Resources.CreateEmptyFile; } }
	}
}
