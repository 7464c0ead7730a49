using System;
using System.Collections.Generic;
using Framework.Application.Data;
using Framework.Application.FixedLength;
using Inject.Models.Runtime;
using Inject.Providers.FixedLength.Properties;

namespace Inject.Providers.FixedLength
{
	/// <summary>
	/// The file page of the wizard: file, culture, header row, column count and row delimiter, stored
	/// on the connection under the keys the fixed-length schema and writer read.
	/// </summary>
	public class FixedLengthConnectionViewModel : FileConnectionViewModel
	{
		public FixedLengthConnectionViewModel(FileConnection connection) : base(connection)
		{
		}

		public int NumberOfColumns
		{
			get { return Item.GetKey<int>(FixedLengthConnectionService.NumberOfColumns); }
			set { Set(NumberOfColumns, value, () => Item.Keys[FixedLengthConnectionService.NumberOfColumns] = value); }
		}

		public IEnumerable<RowDelimiter> RowDelimiters { get { return (RowDelimiter[])Enum.GetValues(typeof(RowDelimiter)); } }

		public RowDelimiter RowDelimiter
		{
			get { return Item.GetKey<RowDelimiter>(FixedLengthConnectionService.RowDelimiter); }
			set { Set(RowDelimiter, value, () => Item.Keys[FixedLengthConnectionService.RowDelimiter] = value); }
		}

		protected override IConnectionService Service { get { return new FixedLengthConnectionService(); } }

		protected override string DefaultExtension { get { return ".txt"; } }

		protected override string FileFilter { get { return string.Format("{0} (*.txt)|*.txt", Resources.FileFilterName); } }

		protected override void CreateFile(FileConnection connection)
		{
			new FixedLengthFactory().CreateFile(connection);
		}

		protected override string CurrentCultureText { get { return Resources.CurrentCulture; } }

		protected override string DialogTitle { get { return Resources.DialogTitle; } }

		protected override string CreateEmptyFileText { get { return Resources.CreateEmptyFile; } }
	}
}
