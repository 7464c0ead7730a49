/*
 * Wraps XmlConnectionWindow for the connection editor, either over an existing connection or over
 * a new FileConnection created for a provider.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Inject.Models.Runtime;

namespace Inject.Providers.Xml
{
    public class XmlConnectionView : ConnectionView
    {
        public XmlConnectionView(Connection connection)
            : base(w => new XmlConnectionWindow(w), connection)
        {
        }

        public XmlConnectionView(Provider provider)
            : base(w => new XmlConnectionWindow(w), provider, new FileConnection())
        {
        }
    }
}
