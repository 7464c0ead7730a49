using System.Windows.Controls;
using CommonServiceLocator;
using Framework.Navigation;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// The properties of the element a tree shows them for: its title over a property grid of its
    /// descriptor. A tree that publishes its selection on the view's data context event moves the
    /// view along with it.
    /// </summary>
    public partial class ElementPropertyView : UserControl, IElementPropertyView
    {
        private readonly DataContextObserver<IElementPropertyView> _Observer;

        public ElementPropertyView()
        {
            InitializeComponent();
            _Observer = new DataContextObserver<IElementPropertyView>(ServiceLocator.Current.GetInstance<IEventAggregator>(), this);
        }
    }
}
