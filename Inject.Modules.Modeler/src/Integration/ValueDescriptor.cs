using Framework.Integration;
using Framework.Properties;
using Inject.Models;
using Inject.Models.Modeler;
using Microsoft.Practices.Prism.Modularity;
using CommonServiceLocator;
using System;
using System.ComponentModel;
using System.Windows;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Base descriptor for value-typed elements, with the shared Data Type field shown under
    /// Stereotype.
    /// </summary>
    public abstract class ValueDescriptor<T> : ModelElementDescriptor<T>
        where T : class, IModelElement<T>, IValue, new()
    {
        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        [Category("Stereotype")]
        [DisplayName("Data Type")]
        public DataType DataType
        {
            get
            {
                return Item.DataType;
            }
            set
            {
                // Assigning the same data type again raises no change notification.
                if (Item.DataType != value)
                {
                    Item.DataType = value;
                    RaisePropertyChanged(() => DataType);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueDescriptor{T}" /> class.
        /// </summary>
        /// <param name="value">The <see cref="IValue" /> to initialize the model element with.</param>
        protected ValueDescriptor(T value)
            : base(value)
        {

        }
    }
}
