/*
 * Property-grid descriptor for a transformation on a model element, shown as "Transformation". Its
 * name falls back to the operation factory's name, and its priority is editable with change-only
 * notification.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Framework.Application.Data;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Transformation")]
    public class ModelElementOperationDescriptor<TTarget> : ElementDescriptor<ModelElementOperation<TTarget>>
        where TTarget : ModelElement<TTarget>                       
    {      
        public override string Name
        {
            get
            {
                // An item name that is null or empty gives way to the factory's name.
                return (String.IsNullOrEmpty(Item.Name) == false) ? Item.Name :
                        Item.Factory.Name;
            }
        }

        [Category("Stereotype")]
        public int Priority
        {
            get { return Item.Priority; }
            set
            {
                // Setting an equal priority neither writes nor raises a notification.
                if (!Item.Priority.Equals(value))
                {
                    Item.Priority = value;
                    NotifyPropertyChanged(() => Priority);
                }

            }
        }

        public ModelElementOperationDescriptor(ModelElementOperation<TTarget> element)
            : base(element)
        {
        }        
    }
}
