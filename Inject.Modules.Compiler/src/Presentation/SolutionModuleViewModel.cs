/*
 * Base class for a solution tree node that offers New, Open, Save and Rename in its context menu.
 * The file type comes from T through SingleFileDialogParams<T>, which supplies the dialogs'
 * extension and filters. New and Open show an open-file dialog and pass the chosen path to the
 * current application context's LoadCurrentFile. Save writes through the context when it can, and
 * otherwise asks for a path and calls SaveAsCurrentFile. The context is resolved from the service
 * locator in the constructor, so it must be registered before a node is created. Subclasses supply
 * UpdateModel and may narrow the Can predicates, which all return true here.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using Inject.Modules.Infrastructure;
    using Inject.Runtime;
    using Framework.Presentation;
    using Microsoft.Win32;
    using Framework.Application.Infrastructure;
    using Framework.Modularity;
    using Inject.Modules.Infrastructure.Presentation;
    using Microsoft.Practices.Prism.Commands;
    using System.Windows.Input;
    using Framework.Interactivity;
    using Microsoft.Practices.Prism.Events;
    using Framework.Events;
    using CommonServiceLocator;

    public abstract class SolutionModuleViewModel<T> : SolutionTreeViewItemModel<Solution>, ISolutionModuleViewModel, IOpenViewHandler
              where T : IFileService
    {
        #region Fields
        private readonly DelegateCommand<object> _NewCommand;
        private readonly DelegateCommand<object> _OpenCommand;
        private readonly DelegateCommand<object> _SaveCommand;
        private readonly ICurrentApplicationContext _Context;
        #endregion Fields

        #region Properties
        public ICommand NewCommand
        {
            get { return _NewCommand; }
        }
        public ICommand OpenCommand
        {
            get { return _OpenCommand; }
        }
        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }
        public override bool IsEditable
        {
            get { return true; }
        }
        protected ICurrentApplicationContext Context
        {
            get { return _Context; }
        }
        #endregion Properties
        #region Constructors and Destructors
        public SolutionModuleViewModel(Solution item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            // The commands are assigned before BuildContextMenu runs because the menu items
            // capture NewCommand, OpenCommand and SaveCommand, and created later those items would
            // hold null.
            _NewCommand = new DelegateCommand<object>(OnNew, CanNew);
            _OpenCommand = new DelegateCommand<object>(OnOpen, CanOpen);
            _SaveCommand = new DelegateCommand<object>(OnSave, CanSave);

            // The context is resolved once and reused for the node's lifetime.
            _Context = ServiceLocator.Current.GetInstance<ICurrentApplicationContext>();

            BuildContextMenu();
        }
        #endregion Constructors and Destructors
        #region Methods
        protected override void BuildContextMenu()
        {
            ContextMenu.Add(new CommandItem<object>(Compiler.Properties.Resources.NewCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/new_16x16.png", NewCommand, () => this));
            ContextMenu.Add(new CommandItem<object>(Compiler.Properties.Resources.OpenCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/open_16x16.png", OpenCommand, () => this));
            ContextMenu.Add(new CommandItem<object>(Compiler.Properties.Resources.SaveCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/save_16x16.png", SaveCommand, () => this));
            ContextMenu.Add(null);
            // Rename has no icon and uses RenameCommand from the base class.
            ContextMenu.Add(new CommandItem<object>(Compiler.Properties.Resources.RenameCommand, null, RenameCommand, () => this));
        }
        protected abstract void UpdateModel();
        private void OnNewOrOpenCommand(bool isNew)
        {
            var dialog = new OpenFileDialog();
            IFileDialogParams param = new SingleFileDialogParams<T>();

            dialog.DefaultExt = param.DefaultExt;
            dialog.Filter = param.Filters;
            // New turns off CheckFileExists so the user can type a name for a file that does not
            // exist yet, while Open requires an existing file.
            dialog.CheckFileExists = !isNew;

            // The application context loads the file as the ribbon's New and Open do: the shell
            // closes the views and shows the tree of the new solution when the load succeeds.
            if (dialog.ShowDialog() == true)
                Context.LoadCurrentFile(dialog.FileName, isNew);
        }
        private void OnSaveAsCommand()
        {
            var dialog = new SaveFileDialog();
            IFileDialogParams param = new SingleFileDialogParams<T>();

            dialog.DefaultExt = param.DefaultExt;
            dialog.Filter = param.Filters;

            // ShowDialog returns a nullable bool, so cancelling (false) and no result (null) both
            // skip the save.
            if (dialog.ShowDialog() == true)
                Context.SaveAsCurrentFile(dialog.FileName);
        }
        public virtual void OpenView(IEventAggregator eventAggregator)
        {
            // The request carries GetType(), the concrete subclass type, with a null payload, so
            // the view is looked up for the derived model and not for this generic base.
            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), null, ViewRequestType.Show));
        }
        private void OnNew(object parameter)
        {
            OnNewOrOpenCommand(true);
        }
        /// <summary>
        /// With these defaults the commands are always enabled unless a subclass overrides the
        /// predicates.
        /// </summary>
        protected virtual bool CanNew(object parameter)
        {
            return true;
        }
        private void OnOpen(object parameter)
        {
            OnNewOrOpenCommand(false);
        }
        protected virtual bool CanOpen(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Saves to the current file, as the ribbon's Save does; asks for a path while there is none.
        /// </summary>
        private void OnSave(object parameter)
        {
            if (Context.CanSave)
                Context.SaveCurrentFile();
            else
                OnSaveAsCommand();
        }
        protected virtual bool CanSave(object parameter)
        {
            return true;
        }
        #endregion Methods
    }
}
