/*
 * A generic tree node for a mapping trigger that reads its type, name and icon from the trigger's
 * Factory on each access. Exposing Type through IDelegateDescriptor lets DelegateTemplateSelector
 * pick a template for the node.
 */
using System;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class TriggerWorkflowViewModel<TTarget, TMapping> : TreeViewItemModel<MappingElementTrigger<TTarget, TMapping>>,
        ITriggerWorkflowViewModel<TTarget, TMapping>, IDelegateDescriptor
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        public System.Type Type
        {
            get { return this.Item.Factory.Type; }
        }

        public string Name
        {
            get { return this.Item.Factory.Name; }
        }

        public string IconPackUri
        {
            get { return this.Item.Factory.Icon; }
        }

        /// <summary>
        /// Protected, so instances come only from subclasses that fix the target and mapping types.
        /// </summary>
        protected TriggerWorkflowViewModel(MappingElementTrigger<TTarget, TMapping> item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
