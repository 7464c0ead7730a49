/*
 * Supplies the SQL Server Compact connection editor. The view hands its base class a lambda that
 * builds a SqlServerCeConnectionWindow from the Connection it receives, whether the view was
 * created for an existing connection or a provider. The window then binds a
 * SqlServerCeConnectionViewModel, whose file command lets the user browse for a .sdf database. The
 * chosen path is stored in HostName, so for this provider the host field holds the database file
 * path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;
using Provider = Inject.Models.Runtime.Provider;
using Connection = Inject.Models.Runtime.Connection;
using Inject.Models;
using Microsoft.Practices.Prism.Commands;
using Inject.Providers.SqlServerCe.Properties;

namespace Inject.Providers.SqlServerCe
{
    public class SqlServerCeConnectionView : ConnectionView
    {
        public SqlServerCeConnectionView(Connection connection)
            : base(w => new SqlServerCeConnectionWindow(w), connection)
        { }

        public SqlServerCeConnectionView(Provider provider)
            : base(w => new SqlServerCeConnectionWindow(w), provider)
        { }
    }

    public class SqlServerCeConnectionViewModel : DbConnectionViewModel
    {
        #region Dependency Members
        /// <summary>
        /// Built once in the constructor and exposed read-only through FileCommand for the window
        /// to bind.
        /// </summary>
        private readonly DelegateCommand<Object> _FileCommand;
        #endregion

        #region Presentation Properties
        public System.Windows.Input.ICommand FileCommand
        {
            get { return _FileCommand; }
        }
        #endregion

        public SqlServerCeConnectionViewModel(Connection service)
            : base(service)
        {
            _FileCommand = new DelegateCommand<Object>(OnAddFile, CanAddFile);
        }

        private void OnAddFile(Object parameter)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.DefaultExt = "*.sdf";
            // Left false so the user can name a .sdf file that does not exist yet.
            dialog.CheckFileExists = false;
            dialog.Filter = string.Format("{0} (*.sdf)|*.sdf", Resources.DialogFilterFileName);
            // ShowDialog returns a nullable bool; cancelling or closing leaves HostName as it was.
            if (dialog.ShowDialog() == true)
                HostName = dialog.FileName;
        }

        private bool CanAddFile(Object parameter)
        {
            // The file command is always enabled.
            return true;
        }
    }
}
