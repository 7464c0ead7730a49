using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Providers.Dsv.Properties;

namespace Inject.Providers.Dsv
{
	/// <summary>
	/// The file page of the wizard: file, culture, header row, delimiters and quotes, stored on the
	/// connection under the keys the DSV reader and writer read.
	/// </summary>
	public class DsvConnectionViewModel : ConnectionViewModel, IWizardPageViewModel
	{
		private readonly DelegateCommand<object> _FileCommand;

		public DsvConnectionViewModel(FileConnection connection) : base(connection)
		{
			_FileCommand = new DelegateCommand<object>(OnAddFile);
		}

		public ICommand FileCommand { get { return _FileCommand; } }

		public string Culture
		{
			get { return Item.Language; }
			set { Set(Item.Language, value, () => Item.Language = value); }
		}

		public IEnumerable<Language> Cultures
		{
			get
			{
				var cultures = new List<Language>(Language.GetLanguages());
				cultures.Insert(0, new Language(string.Empty, Resources.CurrentCulture));
				return cultures;
			}
		}

		/// <summary>
		/// The file's single table (the one the columns page fills): its name and identifier, which
		/// name the classifier built from it.
		/// </summary>
		public string TableName
		{
			get { var entities = ((FileConnection)Item).Source.Entities; return entities.Count == 0 ? null : entities[0].Name; }
			set
			{
				var entities = ((FileConnection)Item).Source.Entities;
				if (entities.Count == 0)
					entities.Add(new DataEntity());
				if (entities[0].Name == value) return;
				entities[0].Name = value;
				entities[0].Identifier = value;
				Dirty = true;
				RaisePropertyChanged(() => TableName);
			}
		}

		public bool SchemaOnFirsRow
		{
			get { return ((FileConnection)Item).SchemaOnFirsRow; }
			set { Set(SchemaOnFirsRow, value, () => ((FileConnection)Item).SchemaOnFirsRow = value); }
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

		/// <summary>
		/// A changed setting changes how the file reads, so it must be tested again.
		/// </summary>
		private void Set<T>(T old, T value, Action store)
		{
			if (EqualityComparer<T>.Default.Equals(old, value)) return;
			store();
			Dirty = true;
			Available = false;
			TestCommand.RaiseCanExecuteChanged<object>();
		}

		private void OnAddFile(object parameter)
		{
			var dialog = new OpenFileDialog { DefaultExt = ".csv", Filter = string.Format("{0} (*.csv, *.txt)|*.csv;*.txt", Resources.FileFilterName) };
			if (dialog.ShowDialog().GetValueOrDefault())
				HostName = dialog.FileName;
		}

		protected override void OnTest(object arg)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				Available = new DsvConnectionService().NoCatchAvailableTest(Item);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, Resources.DialogTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				Available = false;
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// The columns page reads the file's header, so a missing file is created (on request) first.
		/// </summary>
		public bool CanNavigateFrom<TPayload>(TPayload payLoad)
		{
			if (new DsvConnectionService().IsAvailable(Item)) return true;
			if (LocalFile.Exists(Item)) return false;
			if (MessageBox.Show(Resources.CreateEmptyFile, Resources.DialogTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return false;
			new DsvFactory().CreateFile((FileConnection)Item);
			return true;
		}

		public void OnNavigateTo<TPayload>(TPayload payLoad)
		{
		}
	}
}
