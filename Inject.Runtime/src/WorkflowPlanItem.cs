/*
 * View-model node for a workflow plan tree, wrapping a model element with children, a parent link,
 * expand and select state and an icon path. Expanded and Selected raise property-changed only when
 * the value actually changes. DataSourcePlanItem specializes the node for a data source mapping
 * and displays it as connection and source name.
 */
using System;
using System.Collections.Generic;

using Inject.Models;

using Inject.Models.Runtime;



namespace Inject.Runtime
{
    public class WorkflowPlanItem<T> : Framework.Presentation.DynamicObjectViewModel<T>, IWorkflowPlanItem
        where T : class, IElement, new()

    {
        /// <summary>
        /// Created in the constructor with this node passed in; Parent, by contrast, is never
        /// assigned by this class.
        /// </summary>
        private readonly WorkflowPlanItemCollection _Children;

        private bool _Expanded;
        private bool _Selected;

        public IList<IWorkflowPlanItem> Children
        {
            get { return _Children; }
        }

        public IWorkflowPlanItem Parent { get; set; }

        public virtual string IconPackUri
        {
            get
            {
                // The placeholder takes the runtime type name of the item, so an item of type
                // DataSourceMapping maps to .../DataSourceMapping_16x16.png.
                string uri = @"/Inject.Resources;component/Assets/Images/{0}_16x16.png";

                T item = Item;

                return string.Format( uri, item.GetType().Name );
            }
        }

        public bool Expanded
        {
            get { return _Expanded; }
            set
            {
                if (value != _Expanded)
                {
                    _Expanded = value;
                    RaisePropertyChanged(() => this.Expanded);
                }
            }
        }

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (value != _Selected)
                {
                    _Selected = value;
                    RaisePropertyChanged(() => this.Selected);
                }
            }
        }

        /// <summary>
        /// Delegates to the wrapped item, so the identity always follows Item.
        /// </summary>
        public virtual System.Guid Uid
        {
            get
            {
                T item = Item;
                return item.Uid;
            }
        }

        public WorkflowPlanItem(T item) : base( item )
        {
            _Children = new WorkflowPlanItemCollection(this);
        }
    }

    public class DataSourcePlanItem : WorkflowPlanItem<DataSourceMapping>
    {
        public string Name
        {
            get
            {
                // Joins the connection name and source name with a colon, so connection Main and
                // source Orders give Main:Orders.
                return string.Format("{0}:{1}", Item.Connection.Name, Item.Name);
            }
        }

        public DataSourcePlanItem(DataSourceMapping item) : base(item)
        {
        }
    }
}
