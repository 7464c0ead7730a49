/*
 * View model for the Access connection window that adds a file command, which opens a file dialog
 * and copies the chosen path into HostName, held by the base view model.
 */
using Inject.Models.Runtime;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

namespace Inject.Providers.MsAccess
{
    public class MsAccessConnectionViewModel : DbConnectionViewModel
    {
        private readonly DelegateCommand<object> _FileCommand;

        public MsAccessConnectionViewModel(Connection service)
            : base(service)
        {
            _FileCommand = new DelegateCommand<object>(OnAddFile, CanAddFile);
        }

        public ICommand FileCommand
        {
            get { return _FileCommand; }
        }

        void OnAddFile(object parameter)
        {
            Microsoft.Win32.OpenFileDialog oDlg = new Microsoft.Win32.OpenFileDialog();
            oDlg.DefaultExt = "*.accdb";
            // File existence is not checked, so a path to a database that does not exist yet can
            // be entered.
            oDlg.CheckFileExists = false;
            oDlg.Filter = string.Format("{0} (*.accdb, *.mdb)|*.accdb;*.mdb", Properties.Resources.DialogFileFilterName);
            bool? oResult = oDlg.ShowDialog();

            if (oResult.GetValueOrDefault() && oResult.HasValue)
            {
                HostName = oDlg.FileName;
            }
        }

        bool CanAddFile(object parameter)
        {
            // The file command is always enabled.
            return (true); 
        }
    }
}
