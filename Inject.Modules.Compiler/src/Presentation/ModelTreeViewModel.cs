using System;
using System.Windows.Input;
using Framework.Events;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Presentation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Framework.Application.Infrastructure;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Tree of a model, its classes and their properties.
    /// </summary>
    public class ModelTreeViewModel : TreeViewModel, IModelTreeViewModel
    {
        private readonly DelegateCommand<object> _ShowPropertyViewCommand;

        public ModelViewModel Root
        {
            get { return Items.Count > 0 ? Items[0] as ModelViewModel : null; }
        }

        public ICommand ShowPropertyViewCommand
        {
            get { return _ShowPropertyViewCommand; }
        }

        public ModelTreeViewModel(Model model)
            : base(new ITreeViewItemModel[0])
        {
            _ShowPropertyViewCommand = new DelegateCommand<object>(OnShowProperties, o => SelectedItem != null);
            if (model != null)
                Insert(model);
        }

        public ModelViewModel Insert(Model model)
        {
            var root = new ModelViewModel(model, null);
            Items.Add(root);
            foreach (var classifier in model.Classifiers)
                root.InsertChild(new ClassifierViewModel(classifier, root));
            return root;
        }

        public ClassifierViewModel Insert(Classifier classifier)
        {
            var item = new ClassifierViewModel(classifier, Root);
            Root.InsertChild(item);
            return item;
        }

        private void OnShowProperties(object parameter)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ViewRequestEvent<Type>>()
                .Publish(new ViewRequest<Type>(typeof(IElementPropertyView), SelectedItem, ViewRequestType.Show));
        }

        protected override void RaiseSelectedItemChanged()
        {
            base.RaiseSelectedItemChanged();
            _ShowPropertyViewCommand.RaiseCanExecuteChanged();
        }
    }
}
