/*
 * Base descriptor that wraps a model element for presentation. It stamps a revision time on each
 * property change notification and allows adding and removing by default.
 */
using System;
using System.Linq.Expressions;
using Framework.Presentation;
using Inject.Models;

namespace Inject.Modules.Infrastructure.Integration
{
    public partial class ElementDescriptor<T> : TypeDescriptorModel<T>, IElementDescriptor<T>
        where T : class, IElement<T>, new()
    {
        public ElementDescriptor(T element)
            : base(element)
        {
        }

        /// <summary>
        /// Raises the change notice first, then sets Revision to the local current time.
        /// </summary>
        protected void NotifyPropertyChanged<F>(Expression<Func<F>> propertyExpression)
        {
            RaisePropertyChanged(propertyExpression);
            Revision = DateTime.Now;
        }

        public virtual bool CanAddNew()
        {
            return true;
        }

        public virtual bool CanRemove()
        {
            return true;
        }
    }
}
