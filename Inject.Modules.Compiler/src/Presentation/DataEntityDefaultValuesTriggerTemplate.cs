/*
 * Presents a default-values trigger on a data entity mapping for editing, and registers a factory
 * that builds it. The template exposes a Values view model and a Toolbar, both built lazily on
 * first read. Values pairs the entity's classifier, found in the application model by the
 * mapping's EntityUid, with the ClassifierDefaultValues kept in the trigger's "Values" argument,
 * creating and storing that object when it is absent. The toolbar's add and remove items run the
 * view model's AddNewCommand and RemoveCommand, so reading Toolbar first also builds Values. The
 * exported factory wraps each given item in a new template.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Interactivity;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataEntityDefaultValuesTriggerTemplate : MappingElementTriggerTemplate<DataEntity, DataEntityMapping>
    {
        #region Fields

        private readonly Lazy<PropertyValueListViewModel> _Values;
        private readonly Lazy<CommandItemCollection<object>> _Toolbar;

        #endregion

        #region Properties

        public PropertyValueListViewModel Values
        {
            get { return _Values.Value; }
        }

        public CommandItemCollection<object> Toolbar
        {
            get { return _Toolbar.Value; }
        }

        #endregion

        #region Constructors

        public DataEntityDefaultValuesTriggerTemplate(MappingElementTrigger<DataEntity, DataEntityMapping> item)
            : base(item)
        {
            // GetClass and GetValues run on the first read of Values, not here, and only once,
            // since Lazy caches the result.
            _Values = new Lazy<PropertyValueListViewModel>(() => new PropertyValueListViewModel(GetClass(), GetValues().Values));
            _Toolbar = new Lazy<CommandItemCollection<object>>(() => BuildToolbar());
        }

        #endregion

        #region Methods

        private CommandItemCollection<object> BuildToolbar()
        {
            return new CommandItemCollection<object>
            {
                new CommandItem<object>(
                    Properties.Resources.AddDefaultValueCommand,
                    "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-value_16x16.png",
                    null,
                    Properties.Resources.AddDefaultValueCommand,
                    Values.AddNewCommand,
                    null),
                new CommandItem<object>(
                    Properties.Resources.RemoveDefaultValueCommand,
                    "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-value_16x16.png",
                    null,
                    Properties.Resources.RemoveDefaultValueCommand,
                    Values.RemoveCommand,
                    null)
            };
        }

        private ClassifierDefaultValues GetValues()
        {
            // A missing argument, or one of another type, reads as null and is replaced below.
            var values = Item.Arguments["Values"] as ClassifierDefaultValues;

            if (values == null)
            {
                values = new ClassifierDefaultValues();
                Item.SetArgument("Values", values);
            }

            return values;
        }

        private Classifier GetClass()
        {
            var mapping = Item.Element as DataEntityMapping;
            var model = mapping.Source.Mapping.Application.Model;

            return model.Find<Classifier>(mapping.EntityUid);
        }

        #endregion
    }

    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Type", typeof(DataEntityDefaultValuesTrigger))]
    [ExportMetadata("Name", "Add Rows Trigger Template")]
    [ExportMetadata("Id", "A0951D58-E3B5-4379-AA39-DFBC99557940")]
    public class DataEntityDefaultValuesTriggerTemplateFactory
        : IDelegateTemplateFactory
    {
        #region Methods

        public IDelegateTemplate Create(object item)
        {
            // An item that is not a MappingElementTrigger<DataEntity, DataEntityMapping> reaches
            // the template constructor as null.
            return new DataEntityDefaultValuesTriggerTemplate(item as MappingElementTrigger<DataEntity, DataEntityMapping>);
        }

        #endregion
    }
}
