/*
 * Backs the XML connection dialog. Edits to the schema path or the DTD flag mark the connection
 * dirty and untested. The file command fills HostName from a file dialog, and the test runs the
 * XML availability check and reports any failure in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Framework.Collections;
using Framework.Application.Data;
using Framework.Application.Xml;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Inject.Providers.Xml.Properties;
using System.Windows;
using Inject.Models.Runtime;

namespace Inject.Providers.Xml
{
    public class XmlConnectionViewModel : ConnectionViewModel
    {
        private readonly DelegateCommand<object> _FileCommand;

        public string SchemaPath
        {
            get { return ((FileConnection)Item).SchemaPath; }
            // Any real change resets Available so an earlier successful test no longer counts,
            // then lets TestCommand re-evaluate whether it can run.
            set
            {
                FileConnection item = (FileConnection)Item;
                if (item.SchemaPath != value)
                {
                    Dirty = true;
                    Available = false;
                    item.SchemaPath = value;
                    RaisePropertyChanged(() => SchemaPath);
                    TestCommand.RaiseCanExecuteChanged<object>();
                }
            }
        }

        public bool DtdProcessing
        {
            get { return Item.GetKey<bool>("DtdProcessing"); }
            set
            {
                // The flag lives in the connection's Keys dictionary under the DtdProcessing name
                // rather than as a typed property.
                if (Item.GetKey<bool>("DtdProcessing") != value)
                {
                    Dirty = true;
                    Available = false;
                    Item.Keys["DtdProcessing"] = value;
                    TestCommand.RaiseCanExecuteChanged<object>();
                }
            }
        }

        public ICommand FileCommand
        {
            get { return _FileCommand; }
        }

        public XmlConnectionViewModel(Connection service)
            : base(service)
        {
            _FileCommand = new DelegateCommand<object>(OnAddFile, CanAddFile);
        }

        private void OnAddFile(object parameter)
        {
            OpenFileDialog od = new OpenFileDialog();
            // A null command parameter offers only .xml files, and any other parameter also offers
            // .xsd schemas; {0} becomes the resource file-type label.
            String filter = parameter == null ? "{0} (.xml)|*.xml" : "{0} (*.xml, *.xsd)|*.xml;*.xsd";

            od.DefaultExt = ".xml";
            od.Filter = String.Format(filter, Resources.DialogFilterFileName);
            Boolean? result = od.ShowDialog();
            // Only a confirmed dialog (true) writes the path; cancel or a null result leaves
            // HostName unchanged.
            if (result.GetValueOrDefault() == true && result.HasValue)
            {
                HostName = od.FileName;
            }
        }

        private Boolean CanAddFile(object parameter)
        {
            return true;
        }

        protected override void OnTest(object var)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Any exception from the check is shown to the user and leaves Available false.
                Available = new XmlConnectionService().NoCatchAvailableTest(Item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, String.Empty, MessageBoxButton.OK, MessageBoxImage.Hand);
                Available = false;
            }
            finally
            {
                // Restores the default cursor on every path, including after an exception.
                Mouse.OverrideCursor = null;
            }
        }
    }
}
