/*
 * View model for the wizard page where the user picks the workbook file and how it is read. Each
 * setter writes straight into the wrapped FileConnection, then asks the test command to re-check
 * whether it can run. OnTest probes the file and sets Available. CanNavigateFrom lets the wizard
 * move on only when the file is available, or after offering to create an empty spreadsheet when
 * no file exists at that path.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Win32;
using Microsoft.Practices.Prism.Commands;

using Framework.Events;
using Framework.Presentation;

using Framework.Application.Data;
using Framework.Application.Excel;

using Inject.Models;
using Inject.Models.Runtime;

using ExResource = Inject.Providers.Excel.Properties.Resources;

namespace Inject.Providers.Excel
{
	public class ExcelConnectionViewModel : ConnectionViewModel, IWizardPageViewModel
	{
		#region fields
		private readonly DelegateCommand<object> _FileCommand;
		#endregion
		#region constructor
		public ExcelConnectionViewModel(FileConnection connection)
			: base(connection)
		{
			_FileCommand = new DelegateCommand<object>(OnAddFile, CanAddFile); 
		}
		#endregion
		#region methods
		private void OnAddFile(object parameter)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.DefaultExt = ".xlsx";
			dialog.AddExtension = true;
			// The dialog lists only .xlsx files, and the filter label comes from the resources.
			dialog.Filter = string.Format("{0} (*.xlsx)|*.xlsx", ExResource.XlsFileFilterName);

			bool? result = dialog.ShowDialog();

			// Only an OK result changes HostName, which then holds the chosen file path.
			// Cancelling keeps the current path.
			if (result.GetValueOrDefault() && result.HasValue)
				HostName = dialog.FileName;
		}
		private bool CanAddFile(object parameter)
		{
			return true;
		}
		#endregion
		#region properties
		public ICommand FileCommand
		{
			get { return _FileCommand; }
		}

		public string Culture
		{
			get { return Item.Language; }

			set
			{
				if (Item.Language != value)
				{
					Item.Language = value;
					// A changed culture can change the test outcome, so the test command re-checks
					// whether it can execute.
					TestCommand.RaiseCanExecuteChanged<object>();
				}
			}
		}

		public bool SchemaOnFirsRow
		{
			get { return (Item as FileConnection).SchemaOnFirsRow; }

			set
			{
				if ((Item as FileConnection).SchemaOnFirsRow != value)
				{
					(Item as FileConnection).SchemaOnFirsRow = value;
					TestCommand.RaiseCanExecuteChanged<object>();
				}
			}
		}

		public int HeaderSizeInRows
		{
			get { return (Item as FileConnection).HeaderSizeInRows; }
			set
			{
				if ((Item as FileConnection).HeaderSizeInRows != value)
				{
					(Item as FileConnection).HeaderSizeInRows = value;
					TestCommand.RaiseCanExecuteChanged<object>();
				}
			}
		}

		public int FooterSizeInRows
		{
			get { return (Item as FileConnection).FooterSizeInRows; }

			set
			{
				if ((Item as FileConnection).FooterSizeInRows != value)
				{
					(Item as FileConnection).FooterSizeInRows = value;
					TestCommand.RaiseCanExecuteChanged<object>();
				}
			}
		}

		/// <summary>
		/// Builds a new list on every read.
		/// </summary>
		public IEnumerable<Language> Cultures
		{
			get
			{
				List<Language> cultures = new List<Language>(Language.GetLanguages());
				// Puts an entry with an empty key first, labelled with the current-culture
				// resource text.
				cultures.Insert(0, new Language(string.Empty, ExResource.CurrentCulture));
				return cultures;
			}
		}
		#endregion
		#region overrides
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		protected override void OnTest(object var)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				// The NoCatch test lets exceptions escape so that their message can be shown
				// below. The wait cursor covers the probe.
				Available = new Framework.Application.Excel.ExcelConnectionService().NoCatchAvailableTest(Item);
			}
			catch(Exception exception)
			{
				// Any failure is shown to the user and counts as unavailable.
				MessageBox.Show(exception.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
				Available = false;
			}
			finally
			{
				// Runs on both paths, so the wait cursor never stays on after a failure.
				Mouse.OverrideCursor = null;
			}
		}
		#endregion
		#region IWizardPageViewModel Members
		public bool CanNavigateFrom<TPayload>(TPayload payLoad)
		{
			// An available file lets the wizard move on without a prompt.
			if (new ExcelConnectionService().IsAvailable(Item))
                return true;

			// A file that exists but is not available blocks navigation, and no offer to replace
			// it is made.
			if(LocalFile.Exists(Item))
				return false;

			else if (MessageBox.Show(ExResource.CreateEmptySpreadSheet, ExResource.ApplicationTitle, MessageBoxButton.YesNo,
				System.Windows.MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				// Creates a new document at the connection's path, then allows navigation. The
				// cast assumes Item is an IFileConnection.
				new OpenXmlFactory().CreateDocument(Item as IFileConnection);
				return true;
			}
			return false;
		}

		public void OnNavigateTo<TPayload>(TPayload payLoad)
		{
            ;
		}
		#endregion
	}
}
