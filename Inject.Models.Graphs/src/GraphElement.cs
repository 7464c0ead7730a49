/*
 * Base view model for graph vertices, adding a selection flag and a layout position and size to
 * the wrapped DataElement.
 */
using System.Linq.Expressions;
using System.Windows;

using Microsoft.Practices.Prism.Mvvm;

using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Models.Graphs
{
    public class GraphElement<TElement> : DynamicObjectViewModel<TElement> where TElement : DataElement<TElement>
    {
        private bool _Selected;
        public virtual bool Selected
        {
            get { return _Selected; }
            set
            {
                // PropertyChanged is raised only on a real change; Location and Size below raise
                // nothing.
                if (value != _Selected)
                {
                    _Selected = value;
                    RaisePropertyChanged(() => this.Selected);
                }
            }
        }
        public Point Location { get; set; }
        public Size Size { get; set; }
        
        public GraphElement(TElement item) : base(item) { } 
    }
}
