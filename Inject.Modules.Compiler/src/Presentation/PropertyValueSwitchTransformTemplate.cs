/*
 * Edits a value-switch transform on a property as a list of key/value pairs with an add/remove
 * toolbar. The list view model and the toolbar are both built lazily. The list is given the
 * property's CLR type and the transform's own "Values" collection, so edits made through it land
 * on the transform.
 */
using Framework.Application.Data;
using Framework.Collections;
using Framework.Interactivity;
using Framework.Reflection;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Properties;
using System;
using System.ComponentModel.Composition;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyValueSwitchTransformTemplate : ModelElementTransformTemplate<Inject.Models.Modeler.Property>
    {
        private readonly Lazy<PropertyValueSwitchListViewModel> _Values;
        private readonly Lazy<CommandItemCollection<object>> _Toolbar;

        public PropertyValueSwitchListViewModel Values
        {
            get { return _Values.Value; }
        }

        public CommandItemCollection<object> Toolbar
        {
            get { return _Toolbar.Value; }
        }

        public PropertyValueSwitchTransformTemplate(ModelElementOperation<Inject.Models.Modeler.Property> item)
            : base(item)
        {
            // The target type and the stored values are fetched only when Values is first read,
            // not when the template is constructed.
            _Values = new Lazy<PropertyValueSwitchListViewModel>(() => new PropertyValueSwitchListViewModel(GetTargetType(), GetValues()));
            _Toolbar = new Lazy<CommandItemCollection<object>>(() => BuildToolbar());
        }

        private CommandItemCollection<object> BuildToolbar()
        {
            // The add and remove buttons are bound to the list view model's own commands. Reading
            // Toolbar therefore also creates Values.
            return new CommandItemCollection<object>
            {
                new CommandItem<object>(Resources.AddValueSwitchCommand, "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-value_16x16.png", null, Resources.AddValueSwitchCommand, Values.AddNewCommand),
                new CommandItem<object>(Resources.RemoveValueSwitchCommand, "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/remove-value_16x16.png", null, Resources.RemoveValueSwitchCommand, Values.RemoveCommand)
            };
        }

        private KeyValueCollection<object, object> GetValues()
        {
            // A missing "Values" argument, or one of another type, is replaced by an empty
            // collection, which is stored on the transform before being handed to the list.
            KeyValueCollection<object, object> values = Item.Arguments["Values"] as KeyValueCollection<object, object>;

            if (values == null)
            {
                values = new KeyValueCollection<object, object>();
                Item.SetArgument("Values", values);
            }

            return values;
        }

        private Type GetTargetType()
        {
            // The target must be a Value<Property>, otherwise the cast throws
            // InvalidCastException. Its model DataType is converted to a CLR Type for the list.
            DataType dataType = ((Inject.Models.Modeler.Value<Inject.Models.Modeler.Property>)Item.Target).DataType;
            
            return DataTypeConverter.Convert(dataType);
        }
    }
}
