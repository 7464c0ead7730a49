/*
 * Adds a Properties command to the element tree node, which publishes a request on the event
 * aggregator to show an IElementPropertyView for this node. The descriptor behind that view is
 * built lazily from the constructor's factory. Once built, its property changes are re-raised on
 * the node and also raise a refresh request for the item. A null factory or a null descriptor
 * disables the command and leaves its menu entry out.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Infrastructure.Properties;
using Inject.Models;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Framework.Events;
using Framework.Application.Infrastructure;

namespace Inject.Modules.Infrastructure.Presentation
{
  public abstract class ElementDescriptorTreeViewItemModel<T>: ElementTreeViewItemModel<T>, IElementDescriptorTreeViewItemModel
    where T: class, IElement<T>, new()
  {
    DelegateCommand<object> _ShowPropertyViewCommand;
    /// <summary>
    /// Lazy, so the factory runs and the handler is attached at most once, on the first read of
    /// Descriptor. CanShowPropertyView reads it, so building the context menu already creates it.
    /// </summary>
    readonly Lazy<IElementDescriptor<T>> _Descriptor;

    public ICommand ShowPropertyViewCommand { get { return _ShowPropertyViewCommand; } }

    public IElementDescriptor<T> Descriptor { get { return _Descriptor.Value; } }

    public virtual string Title { get { return Name; } }

    protected ElementDescriptorTreeViewItemModel(T item, ITreeViewItemModel parent, Func<T, TreeViewItemModel<T>, ITreeViewItemModel> factoryDelegate, Func<T, bool> removeDelegate, Func<IElementDescriptor<T>> descriptorFactory)
      :base(item, parent, factoryDelegate, removeDelegate)
    {
      _ShowPropertyViewCommand=new DelegateCommand<object>(OnShowPropertyView, CanShowPropertyView);
      _Descriptor=new Lazy<IElementDescriptor<T>>(()=> BuildDescriptor(descriptorFactory));
    }

    IElementDescriptor<T> BuildDescriptor(Func<IElementDescriptor<T>> descriptorFactory)
    {
      var descriptor=descriptorFactory!=null
        ? descriptorFactory() : null;

      if(descriptor!=null)
        descriptor.PropertyChanged+=OnDescriptorPropertyChanged;

      return descriptor;
    }

    protected override void BuildContextMenu()
    {
      base.BuildContextMenu();

      if(CanShowPropertyView(null))
      {
        // A null entry serves as a separator and is added only when the base menu already has
        // items.
        if(_ContextMenu.Count>0)
          _ContextMenu.Add(null);

        _ContextMenu.Add(new CommandItem<object>(Resources.PropertiesCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/properties_16x16.png", Resources.PropertiesKeyTip, null, ShowPropertyViewCommand, ()=> this));
      }
    }

    public override void Dispose()
    {
      base.Dispose();

      // Checking IsValueCreated stops Dispose from running the factory just to detach a handler.
      if(_Descriptor.IsValueCreated && _Descriptor.Value!=null)
        Descriptor.PropertyChanged-=OnDescriptorPropertyChanged;
    }

    void OnShowPropertyView(object parameter)
    {
      ShowPropertyView(this);
    }

    protected virtual bool CanShowPropertyView(object parameter)
    {
      return Descriptor!=null;
    }

    protected void ShowPropertyView(IViewModel viewModel)
    {
      var eventAggregator=ServiceLocator.Current.GetInstance<IEventAggregator>();

      // If the locator returns no aggregator, the request is dropped without notice.
      if(eventAggregator!=null)
      {
        eventAggregator.GetEvent<ViewRequestEvent<Type>>()
          .Publish(new ViewRequest<Type>(typeof(IElementPropertyView), viewModel, ViewRequestType.Show));
      }
    }

    protected override void OnDelete(object var)
    {
      base.OnDelete(var);
    }

    void OnDescriptorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The descriptor's property name is re-raised unchanged, so bindings to that name on the
      // node update too.
      RaisePropertyChanged(e.PropertyName);
      RefreshRequestEvent.RaiseEvent(Item);
    }
  }
}
