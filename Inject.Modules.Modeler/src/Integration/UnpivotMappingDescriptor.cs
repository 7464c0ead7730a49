/*
 * Presents one UnpivotMapping in the property grid. The single Type field is shown as two check
 * boxes, IsKey and IsValue, which act like a radio pair that can also be switched off. The
 * candidate targets for To come from GetToProperties and depend on Type and on the owning Unpivot,
 * which must be supplied through SetUnpivot first. From is read-only and is offered as the only
 * source choice.
 */
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Framework.Events;
using Application = Inject.Models.Runtime.Application;
using ComponentModelProperty = System.ComponentModel.PropertyDescriptor;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides item descriptors for elements of type <see cref="UnpivotMapping" />.
    /// </summary>
    [DisplayName("Mapping")]
    public class UnpivotMappingDescriptor : ModelElementDescriptor<UnpivotMapping>, Infrastructure.Integration.IElementDescriptor, IPropertySelector, ICloneable
    {
        [Category("Operation")]
        [Editor(typeof(FromPropertyComboBoxEditor), typeof(FromPropertyComboBoxEditor))]
        public Property From { get { return Item.From; } }

        [Category("Operation")]
        [DisplayName("Is Key")]
        public bool IsKey
        {
            // IsKey and IsValue both derive from the one Type value, so at most one of them is
            // true.
            get { return Item.Type == UnpivotMappingType.Key; }
            set { Update(UnpivotMappingType.Key, value); }
        }

        [DisplayName("Is Value")]
        [Category("Operation")]
        public bool IsValue
        {
            get { return Item.Type == UnpivotMappingType.Value; }
            set { Update(UnpivotMappingType.Value, value); }
        }

        [Category("Operation")]
        [Editor(typeof(ToPropertyComboBoxEditor), typeof(ToPropertyComboBoxEditor))]
        public Property To
        {
            get { return Item.To; }
            set
            {
                // Only the Uid is compared and stored.
                if (Item.ToUid != value.Uid)
                {
                    Item.ToUid = value.Uid;                    
                    NotifyPropertyChanged(() => To);
                }
            }
        }

        [Category("Operation")]
        public object Value
        {
            get { return Item.Value; }
            set
            {
                // On object, != compares references. Two separately boxed equal values therefore
                // count as a change, and a notification is raised.
                if (Item.Value != value)
                {
                    Item.Value = value;                    
                    NotifyPropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// This is the owning unpivot. It is null until SetUnpivot is called.
        /// </summary>
        private Unpivot Unpivot { get; set; }

        public UnpivotMappingDescriptor(UnpivotMapping mapping)
            : base(mapping)
        {
        }

        public UnpivotMappingDescriptor()
            : this(UnpivotMappingFactory.Create())
        {
        }

        /// <summary>
        /// Checking a box sets Type to that kind, which also clears the other box. Unchecking
        /// resets Type to None only when that box was the active one. For example, with Type Key,
        /// clearing IsValue leaves Type as Key, while clearing IsKey gives None. To is re-notified
        /// because its candidate list depends on Type.
        /// </summary>
        protected void Update(UnpivotMappingType type, bool isChecked)
        {
            if (isChecked)
            {
                Item.Type = type;
            }
            else if (Item.Type == type)
            {
                Item.Type = UnpivotMappingType.None;
            }
            NotifyPropertyChanged(() => To);
            NotifyPropertyChanged(() => IsKey);
            NotifyPropertyChanged(() => IsValue);
        }

        public void SetUnpivot(Unpivot unpivot)
        {
            Unpivot = unpivot;
        }

        public List<object> GetFromProperties()
        {
            return new List<object>(new[] { Item.From });
        }

        public List<object> GetToProperties()
        {
            if (Item.Type == UnpivotMappingType.Key)
            {
                // Key mappings may target only the key properties of the unpivot's target, and the
                // list is empty when no target is set. Value mappings can target only the
                // unpivot's value column. A mapping of type None gets an empty list.
                return new List<object>(Unpivot.To == null ? Enumerable.Empty<Property>() : Unpivot.To.Properties.Where(p => p.IsKey));
            }
            else if (Item.Type == UnpivotMappingType.Value)
            {
                return new List<object>(new[] { Unpivot.Value });
            }
            return new List<object>();
        }

        public object Clone()
        {
            // The clone wraps the same mapping item but not the owning Unpivot, so SetUnpivot must
            // be called on it before GetToProperties.
            return new UnpivotMappingDescriptor(Item);
        }
    }
}
