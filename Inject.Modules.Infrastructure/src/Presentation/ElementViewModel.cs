/*
 * Wraps an item of type T as a tree node, reading Uid and Name straight from the item and tracking
 * an edit-mode flag. Subclasses supply the icon and fill the shared context-menu collection, and
 * deletion runs base deletion before the optional remove delegate.
 */
using System;
using System.Linq.Expressions;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models;

namespace Inject.Modules.Infrastructure.Presentation
{
  public abstract class ElementViewModel<T>: TreeViewItemModel<T>, IElementViewModel
    where T: class, IElement<T>, new()
  {
    /// <summary>
    /// Starts empty; subclasses append entries to it and this class never clears it.
    /// </summary>
    protected readonly CommandItemCollection<object> _ContextMenu;
    readonly Func<T, bool> _RemoveDelegate;
    bool _EditionMode;

    public abstract string IconPackUri { get; }

    public virtual CommandItemCollection<object> ContextMenu { get { return _ContextMenu; } }

    protected Func<T, bool> RemoveDelegate { get { return _RemoveDelegate; }}

    public virtual bool IsEditable { get { return false; } }

    /// <summary>
    /// Read through to the item, so it never raises its own change notification.
    /// </summary>
    public Guid Uid { get { return Item.Uid; } }

    public virtual string Name
    {
      get { return Item.Name; }
      set
      {
        // Writing the same name again leaves the item untouched and raises nothing.
        if(Item.Name!=value)
        {
          Item.Name=value;
          // The lambda gives the notified property name, "Name".
          RaisePropertyChanged(()=>Name);
        }
      }
    }

    /// <summary>
    /// PropertyChanged is raised only when the value actually changes.
    /// </summary>
    public bool EditionMode
    {
      get { return _EditionMode; }
      set
      {
        if(_EditionMode!=value)
        {
          _EditionMode=value;
          RaisePropertyChanged(()=>EditionMode);
        }
      }
    }

    /// <summary>
    /// removeDelegate may be null; deletion then skips it.
    /// </summary>
    protected ElementViewModel(T item, ITreeViewItemModel parent, Func<T, TreeViewItemModel<T>, ITreeViewItemModel> factoryDelegate, Func<T, bool> removeDelegate)
      :base(item, parent, factoryDelegate)
    {
      _RemoveDelegate=removeDelegate;
      _ContextMenu=new CommandItemCollection<object>();
    }

    protected override void OnDelete(object var)
    {
      // Base deletion runs before the remove delegate, and the delegate's result is ignored.
      base.OnDelete(var);

      if(RemoveDelegate!=null)
        RemoveDelegate(Item);
    }
  }
}
