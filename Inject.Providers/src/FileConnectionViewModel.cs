using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Providers
{
	/// <summary>
	/// The file page of a text file's connection wizard (delimited, fixed-length): the file, its
	/// culture, header row and table name. A changed setting changes how the file reads, so it must
	/// be tested again. Each provider names its connection service, its file dialog, how an empty
	/// file is made and its texts.
	/// </summary>
	public abstract class FileConnectionViewModel : ConnectionViewModel, IWizardPageViewModel
	{
		private readonly DelegateCommand<object> _FileCommand;

		protected FileConnectionViewModel(FileConnection connection) : base(connection)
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
				cultures.Insert(0, new Language(string.Empty, CurrentCultureText));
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

		protected abstract IConnectionService Service { get; }

		protected abstract string DefaultExtension { get; }

		/// <summary>
		/// The file dialog's filter; no WPF type stands in a member's signature, so the view model
		/// loads where WPF doesn't.
		/// </summary>
		protected abstract string FileFilter { get; }

		protected abstract void CreateFile(FileConnection connection);

		protected abstract string CurrentCultureText { get; }

		protected abstract string DialogTitle { get; }

		protected abstract string CreateEmptyFileText { get; }

		/// <summary>
		/// A changed setting changes how the file reads, so it must be tested again.
		/// </summary>
		protected void Set<T>(T old, T value, Action store)
		{
			if (EqualityComparer<T>.Default.Equals(old, value)) return;
			store();
			Dirty = true;
			Available = false;
			TestCommand.RaiseCanExecuteChanged<object>();
		}

		private void OnAddFile(object parameter)
		{
			var dialog = new OpenFileDialog { DefaultExt = DefaultExtension, Filter = FileFilter };
			if (dialog.ShowDialog().GetValueOrDefault())
				HostName = dialog.FileName;
		}

		protected override void OnTest(object arg)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				Available = Service.NoCatchAvailableTest(Item);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, DialogTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				Available = false;
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// The columns page reads the file, so a missing file is created (on request) first.
		/// </summary>
		public bool CanNavigateFrom<TPayload>(TPayload payLoad)
		{
			if (Service.IsAvailable(Item)) return true;
			if (LocalFile.Exists(Item)) return false;
			if (MessageBox.Show(CreateEmptyFileText, DialogTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return false;
			CreateFile((FileConnection)Item);
			return true;
		}

		public void OnNavigateTo<TPayload>(TPayload payLoad)
		{
		}
	}
}
