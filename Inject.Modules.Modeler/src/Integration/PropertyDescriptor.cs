/*
 * Wraps a model Property for editing in the property grid. The stereotype flags and the data type
 * pass straight through to the wrapped item. Each setter writes and raises a change notification
 * only when the new value differs from the stored one. Lookups are rebuilt as fresh
 * LookupDescriptor wrappers on every read. SetProperty, Remove and Move act on the model's own
 * Lookups collection.
 */
using Inject.Models.Modeler;
using Inject.Modules.Modeler.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Property")]
    public class PropertyDescriptor : ValueDescriptor<Property>
    {
        [Category("Stereotype")]
        [DisplayName("Is Key")]
        public bool IsKey
        {
            get
            {
                return Item.IsKey;
            }
            set
            {
                // This guard means that assigning the current value raises no notification. The
                // same pattern holds for the other flags below.
                if (Item.IsKey != value)
                {
                    Item.IsKey = value;                    
                    NotifyPropertyChanged(() => IsKey);
                }
            }
        }

        [DisplayName("Is Name")]
        [Category("Stereotype")]
        public bool IsName
        {
            get
            {
                return Item.IsName;
            }
            set
            {
                if (Item.IsName != value)
                {
                    Item.IsName = value;
                    NotifyPropertyChanged(() => IsName);
                }
            }
        }

        [DisplayName("Is Value")]
        [Category("Stereotype")]
        public bool IsValue
        {
            get
            {
                return Item.IsValue;
            }
            set
            {
                if (Item.IsValue != value)
                {
                    Item.IsValue = value;
                    NotifyPropertyChanged(() => IsValue);
                }
            }
        }

        [Category("Stereotype")]
        [DisplayName("Required")]
        public bool IsRequired
        {
            get
            {
                return Item.IsRequired;
            }
            set
            {
                if (Item.IsRequired != value)
                {
                    Item.IsRequired = value;
                    NotifyPropertyChanged(() => IsRequired);
                }
            }
        }

        [DisplayName("Read only")]
        [Category("Stereotype")]
        public bool IsReadOnly
        {
            get
            {
                return Item.IsReadOnly;
            }
            set
            {
                if (Item.IsReadOnly != value)
                {
                    Item.IsReadOnly = value;
                    NotifyPropertyChanged(() => IsReadOnly);
                }
            }
        }

        [Editor(typeof(LookupCollectionEditor), typeof(LookupCollectionEditor))]
        public List<LookupDescriptor> Lookups
        {
            get
            {
                // Each read returns a new list. Adding to or removing from that list leaves
                // Item.Lookups unchanged, so changes must go through Remove and Move.
                return BuildLookups();
            }
        }

        public PropertyDescriptor(Property property)
            : base(property)
        {
        }

        public void SetProperty(LookupDescriptor descriptor)
        {
            // Passes the wrapped model Property to the given lookup descriptor.
            descriptor.SetProperty(Item);
        }

        public void Remove(LookupDescriptor descriptor)
        {            
            // Matches by Uid because the descriptors are new wrappers rather than the lookup
            // objects themselves. No match leaves the collection unchanged, and two lookups
            // sharing a Uid make SingleOrDefault throw.
            var lookup = Item.Lookups.SingleOrDefault(l => l.Uid == descriptor.Uid);
            if (lookup != null)
            {
                Item.Lookups.Remove(lookup);
            }
        }

        public void Move(int oldIndex, int newIndex)
        {
            // The indexes are positions in Item.Lookups. BuildLookups keeps that order, so they
            // match the positions in the Lookups list.
            Item.Lookups.Move(oldIndex, newIndex);
        }

        private List<LookupDescriptor> BuildLookups()
        {
            var result = new List<LookupDescriptor>();
            foreach (var lookup in Item.Lookups)
            {
                result.Add(new LookupDescriptor(lookup));
            }
            return result;
        }
    }
}
