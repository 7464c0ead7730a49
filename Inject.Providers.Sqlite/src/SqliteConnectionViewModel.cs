/*
 * View model for the SQLite connection dialog that adds a file-picking command; choosing a file
 * stores its path as the connection's host name.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Inject.Providers.Sqlite.Properties;
using Microsoft.Win32;

namespace Inject.Providers.Sqlite
{
    public class SqliteConnectionViewModel : DbConnectionViewModel
    {
        #region Fields

        private readonly DelegateCommand<object> _FileCommand;

        #endregion

        #region Accessors

        public ICommand FileCommand => _FileCommand;

        #endregion

        #region Constructors

        public SqliteConnectionViewModel(Connection service)
			: base(service)
        {
            // CanAddFile always returns true, so the command is always enabled.
            _FileCommand = new DelegateCommand<object>(OnAddFile, CanAddFile);
        }
        #endregion

        #region EventHandlers

        private void OnAddFile(object parameter)
        {
            // CheckFileExists is false so that a path to a not-yet-existing database file can be
            // chosen.
            OpenFileDialog dlg = new OpenFileDialog {DefaultExt = "*.sqlite", CheckFileExists = false};
            dlg.Filter = string.Format("{0} (*.sqlite, *.sl3)|*.sqlite;*.sl3",Resources.DialogFilterFileName);

            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; false or null (cancelled) leaves HostName
            // unchanged.
            if (result == true)
                base.HostName = dlg.FileName;
        }

        private bool CanAddFile(object parameter)
        {
            return true;
        }

        #endregion
    }
}
