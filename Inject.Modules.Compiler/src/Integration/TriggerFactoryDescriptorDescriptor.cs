/*
 * Read-only property-grid view of a trigger factory. It shows its description, name, priority,
 * task and event under "Common". None of these properties has a setter, so a factory cannot be
 * edited through this descriptor.
 */
using System;
using System.ComponentModel;
using Framework.Presentation;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Trigger")]
    public class TriggerFactoryDescriptorDescriptor : TypeDescriptorModel<TriggerFactory>
    {
        [Category("Common")]
        public String Description
        {
            get { return Item.Description; }
        }

        [Category("Common")]
        public String Name
        {
            get { return Item.Name; }
        }

        [Category("Common")]
        public Int32 Priority
        {
            // Shows the factory's priority, not the priority of any trigger built from it.
            get { return Item.Priority; }
        }

        [Category("Common")]
        [DisplayName("Trigger Task")]
        public TriggerTask TriggerTask
        {
            get { return Item.Task; }
        }

        [Category("Common")]
        [DisplayName("Trigger Event")]
        public TriggerEvent TriggerEvent
        {
            get { return Item.Event; }
        }

        public TriggerFactoryDescriptorDescriptor(TriggerFactory element) 
			: base(element)
        {                                    
        }
    }        
}
