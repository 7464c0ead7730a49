/*
 * Defines a WPF user control whose visual content comes from its paired XAML markup, loaded at
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using Framework.Application.Data;
using Framework.Application.Xml;
using Microsoft.Win32;

namespace Framework.Application.Xml
{
    public partial class XmlConnectionCtrl : UserControl, IComponentConnector
    {
        public XmlConnectionCtrl()
        {
            // Builds the markup's element tree; its named elements are unset until this runs.
            this.InitializeComponent();
        }
    }
}
