/*
 * Base view model for a tree node that wraps an element. It creates the node's eight commands and
 * a context menu whose groups follow the MenuOptions flags. Copy publishes the item on the event
 * aggregator. Remove and move delegate to the parent node, and move also shifts the item itself
 * when it implements IMovable. Paste and drop do nothing and stay disabled unless a subclass
 * overrides them. Selection changes make the cut, remove and rename commands re-evaluate their
 * enabled state.
 */
using System;
using System.Windows.Input;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Modules.Infrastructure.Properties;
using Inject.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Infrastructure.Presentation
{
  public abstract class ElementTreeViewItemModel<T>: ElementViewModel<T>, IElementTreeViewItemModel, IOpenViewHandler
    where T: class, IElement<T>, new()
  {
    readonly DelegateCommand<object> _CutCommand;
    readonly DelegateCommand<object> _CopyCommand;
    readonly DelegateCommand<object> _DropCommand;
    readonly DelegateCommand<object> _PasteCommand;
    readonly DelegateCommand<object> _RemoveCommand;
    readonly DelegateCommand<object> _RenameCommand;
    readonly DelegateCommand<int?> _MoveUpCommand;
    readonly DelegateCommand<int?> _MoveDownCommand;

    public virtual bool AllowDrop { get { return false; } }

    public override bool IsEditable
    {
      get
      {
        // A subclass whose MenuOptions omits Renamable also gets IsEditable false, which in turn
        // disables rename.
        return (MenuOptions & ContextMenuOption.Renamable)==ContextMenuOption.Renamable;
      }
    }

    protected virtual ContextMenuOption MenuOptions
    {
      get
      {
        // Recomputed on every read. The default is Editable, Removable and Renamable, plus
        // Moveable only when the item implements IMovable. For example, a non-movable item gives
        // 1|4|8 = 13.
        var options=ContextMenuOption.Editable | ContextMenuOption.Removable | ContextMenuOption.Renamable;
        if(Moveable)
          options|=ContextMenuOption.Moveable;
        return options;
      }
    }

    bool Moveable { get { return Item is IMovable; } }

    protected ElementTreeViewItemModel(T item, ITreeViewItemModel parent, Func<T, TreeViewItemModel<T>, ITreeViewItemModel> factoryDelegate, Func<T, bool> removeDelegate)
      :base(item, parent, factoryDelegate, removeDelegate)
    {
      _CutCommand=new DelegateCommand<object>(OnCut, CanCut);
      _CopyCommand=new DelegateCommand<object>(OnCopy, CanCopy);
      _DropCommand=new DelegateCommand<object>(OnDrop, CanDrop);
      _PasteCommand=new DelegateCommand<object>(OnPaste, CanPaste);
      _RemoveCommand=new DelegateCommand<object>(OnRemove, CanRemove);
      _RenameCommand=new DelegateCommand<object>(OnRename, CanRename);
      _MoveUpCommand=new DelegateCommand<int?>(OnMove, CanMoveUp);
      _MoveDownCommand=new DelegateCommand<int?>(OnMove, CanMoveDown);
    }

    protected virtual void BuildContextMenu()
    {
      // Each group is tested by masking MenuOptions, so an override can drop whole groups;
      // Editable adds Cut, Copy and Paste.
      if((MenuOptions & ContextMenuOption.Editable)==ContextMenuOption.Editable)
      {
        _ContextMenu.Add(new CommandItem<object>(Resources.CutCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/cut_16x16.png", "Ctrl+X", null, CutCommand, ()=> this));
        _ContextMenu.Add(new CommandItem<object>(Resources.CopyCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/copy_16x16.png", CopyCommand, ()=> this));
        _ContextMenu.Add(new CommandItem<object>(Resources.PasteCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/paste_16x16.png", PasteCommand, ()=> this));
      }

      if((MenuOptions & ContextMenuOption.Moveable)==ContextMenuOption.Moveable)
      {
        // The last argument, -1 or 1, matches the offsets that CanMoveUp and CanMoveDown test.
        _ContextMenu.Add(new CommandItem<object>(Resources.MoveUpCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/arrowup_16x16.png", MoveUpCommand, -1));
        _ContextMenu.Add(new CommandItem<object>(Resources.MoveDownCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/arrowdown_16x16.png", MoveDownCommand, 1));
      }

      if((MenuOptions & ContextMenuOption.Removable)==ContextMenuOption.Removable)
        _ContextMenu.Add(new CommandItem<object>(Resources.RemoveCommand, @"pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/clear_16x16.png", RemoveCommand, ()=> this));

      if((MenuOptions & ContextMenuOption.Renamable)==ContextMenuOption.Renamable)
        _ContextMenu.Add(new CommandItem<object>(Resources.RenameCommand, null, RenameCommand, ()=> this));
    }

    /// <summary>
    /// Powers of two, so options combine with | and are tested with &amp;.
    /// </summary>
    [Flags]
    protected enum ContextMenuOption
    {
      Empty = 0,
      Editable = 1,
      Moveable = 2,
      Removable = 4,
      Renamable = 8,
    }

    protected virtual void OnCut(object parameter)
    {
      // Copy runs first, so the item is published before the node leaves its parent.
      OnCopy(null);
      OnRemove(null);
    }

    bool CanCut(object parameter)
    {
      // Cut is enabled exactly when removal is, regardless of CanCopy.
      return CanRemove(null);
    }

    /// <summary>
    /// Hands the item to the copy/paste store; a paste takes a clone of it from there.
    /// </summary>
    protected virtual void OnCopy(object parameter)
    {
      CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ItemRequestEvent>()
        .Publish(new ItemRequest(typeof(T), Item, ItemRequestType.Copy));
    }

    protected virtual bool CanCopy(object parameter) { return true; }

    protected virtual void OnDrop(object parameter) { }
    protected virtual bool CanDrop(object parameter) { return false; }

    protected virtual void OnPaste(object parameter) { }
    protected virtual bool CanPaste(object parameter) { return false; }

    protected virtual void OnRemove(object parameter)
    {
      Parent.RemoveChild(this);
    }

    protected bool CanRemove(object parameter)
    {
      return CanDelete(parameter);
    }

    protected virtual void OnRename(object parameter)
    {
      // A second call while already editing does nothing. After switching, RenameCommand
      // re-evaluates and disables itself, since CanRename requires EditionMode to be false.
      if(!EditionMode)
      {
        EditionMode=true;
        RenameCommand.RaiseCanExecuteChanged<object>();
      }
    }

    protected bool CanRename(object parameter)
    {
      return IsEditable && !EditionMode;
    }

    void OnMove(int? parameter)
    {
      // A null offset or an item that is not IMovable does nothing. The element moves first, then
      // the parent moves the node by the same offset. Both move commands then re-evaluate, because
      // the new position changes what CanMove allows.
      if(Moveable && parameter!=null)
      {
        var value=(int)parameter;
        (Item as IMovable).Move(value);
        Parent.MoveChild(this, value);
        MoveUpCommand.RaiseCanExecuteChanged<int?>();
        MoveDownCommand.RaiseCanExecuteChanged<int?>();
      }
    }

    bool CanMoveUp(int? parameter)
    {
      return Moveable && (Item as IMovable).CanMove(-1);
    }

    bool CanMoveDown(int? parameter)
    {
      return Moveable && (Item as IMovable).CanMove(1);
    }

    #region ICommands

    public ICommand CutCommand { get { return _CutCommand; } }
    public ICommand CopyCommand { get { return _CopyCommand; } }
    public ICommand DropCommand { get { return _DropCommand; } }
    public ICommand PasteCommand { get { return _PasteCommand; } }
    public ICommand RemoveCommand { get { return _RemoveCommand; } }
    public ICommand RenameCommand { get { return _RenameCommand; } }
    public ICommand MoveUpCommand { get { return _MoveUpCommand; } }
    public ICommand MoveDownCommand { get { return _MoveDownCommand; } }

    #endregion

    public virtual void OpenView(IEventAggregator eventAggregator)
    {
      // The view is requested by this model's runtime type, so each subclass can map to its own
      // view.
      eventAggregator.GetEvent<ViewRequestEvent<Type>>()
        .Publish(new ViewRequest<Type>(GetType(), this, ViewRequestType.Show));
    }

    protected override void RaiseSelectedChanged()
    {
      base.RaiseSelectedChanged();

      // Only cut, remove and rename re-evaluate on selection; copy, paste and the move commands do
      // not.
      CutCommand.RaiseCanExecuteChanged<object>();
      RemoveCommand.RaiseCanExecuteChanged<object>();
      RenameCommand.RaiseCanExecuteChanged<object>();
    }
  }
}
