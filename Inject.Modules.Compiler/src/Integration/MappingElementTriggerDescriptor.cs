/*
 * Property-grid descriptor for a trigger attached to a mapping element. Its display name falls
 * back to the trigger factory's name. Priority is editable and raises a change notification. The
 * factory's task and event are shown read-only under "Stereotype".
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Trigger")]
    public class MappingElementTriggerDescriptor<TTarget, TMapping> : ElementDescriptor<MappingElementTrigger<TTarget, TMapping>>
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        public override string Name
        {
            get
            {
                // An item name that is null or empty is replaced by the factory's name: with Name
                // "" and a factory named "Audit", the grid shows "Audit".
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
                // Writes and notifies only when the new priority differs from the current one.
                if (!Item.Priority.Equals(value))
                {
                    Item.Priority = value;
                    NotifyPropertyChanged(() => Priority);
                }

            }
        }

        [Category("Stereotype")]
        [DisplayName("Trigger Task")]
        public TriggerTask TriggerTask
        {
            // No setter is defined, so the task can be changed only on the factory, not through
            // this descriptor.
            get { return Item.Factory.Task; }
        }

        [Category("Stereotype")]
        [DisplayName("Trigger Event")]
        public TriggerEvent TriggerEvent
        {
            get { return Item.Factory.Event; }
        }

        public MappingElementTriggerDescriptor(MappingElementTrigger<TTarget, TMapping> element)
            : base(element)
        {
        }        
    }    
}
