/*
 * View model for the database-file connection window. It keeps the chosen server kind, LocalDB or
 * SQL Express, in the connection's "ServerType" key and exposes it as two mirrored boolean
 * properties suited to radio-button binding. It also offers a command that picks an .mdf file
 * through a file dialog and stores its path as the host name.
 */
using Framework.Application.SqlServer;
using Framework.Collections;
using Framework.Presentation;
using Inject.Models.Runtime;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using System;

namespace Inject.Providers.SqlServer
{
    public class LocalDbConnectionViewModel : DbConnectionViewModel
    {
        /// <summary>
        /// Setting true stores LocalDB and setting false stores SqlExpress; writing the value
        /// already stored changes nothing and raises no refresh.
        /// </summary>
        public bool IsLocalDB
        {
            get { return Item.GetKey<Int32>("ServerType") == (Int32)SqlServerType.LocalDB; }
            set
            {
                var serverType = value ? (Int32)SqlServerType.LocalDB : (Int32)SqlServerType.SqlExpress;

                if (Item.GetKey<Int32>("ServerType") != serverType)
                {
                    ((StringKeyValueCollection<Object>)Item.Keys)["ServerType"] = serverType;

                    // A real change refreshes the test command's enabled state and clears
                    // Available, so the connection has to be checked again.
                    TestCommand.RaiseCanExecuteChanged<Object>();

                    Available = false;
                }
            }
        }

        /// <summary>
        /// This mirrors IsLocalDB: false stores LocalDB, so the two properties read as opposites
        /// whenever the key holds one of these two types.
        /// </summary>
        public bool IsSqlExpress
        {
            get { return Item.GetKey<Int32>("ServerType") == (Int32)SqlServerType.SqlExpress; }
            set
            {
                var serverType = value ? (Int32)SqlServerType.SqlExpress : (Int32)SqlServerType.LocalDB;

                if (Item.GetKey<Int32>("ServerType") != serverType)
                {
                    ((StringKeyValueCollection<Object>)Item.Keys)["ServerType"] = serverType;

                    TestCommand.RaiseCanExecuteChanged<Object>();

                    Available = false;
                }
            }
        }

        private readonly DelegateCommand<Object> _FileCommand;
        public System.Windows.Input.ICommand FileCommand { get { return _FileCommand; } }

        public LocalDbConnectionViewModel(Inject.Models.Runtime.Connection service)
            : base(service)
        {
            _FileCommand = new DelegateCommand<Object>(OnAddFile, CanAddFile);
        }

        private void OnAddFile(Object parameter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = "*.mdf";
            dialog.Filter = String.Format("{0} (*.mdf)|*.mdf", Properties.Resources.DialogFilterFileName);

            // If the dialog is cancelled, HostName stays unchanged; on OK, the full path of the
            // chosen file becomes the host name.
            var result = dialog.ShowDialog();

            if (result == true)
            {
                HostName = dialog.FileName;
            }

        }

        private bool CanAddFile(Object parameter)
        {
            return true;
        }
    }
}
