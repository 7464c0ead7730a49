/*
 * Wraps a Lookup for the property grid: the user picks a Table classifier, then a lookup column
 * and an output column from that table's properties. GetClassifiers reads the lookup's owning
 * property, so SetProperty has to attach the lookup to a property before the Table list can be
 * shown. Changing Table announces From and To as changed, so their editors re-read the candidate
 * lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Lookup")]
    public class LookupDescriptor : ElementDescriptor<Lookup>, IClassifierSelector, IPropertySelector
    {
        [Editor(typeof(ClassifierComboBoxEditor), typeof(ClassifierComboBoxEditor))]
        public Classifier Table
        {
            get { return Item.Table; }
            set
            {
                if (Item.Table != value)
                {
                    Item.Table = value;
                    // Only notifications are sent; the columns already chosen are kept, even if
                    // they belong to the previous table.
                    NotifyPropertyChanged(()=>From);
                    NotifyPropertyChanged(() => To);
                }
            }
        }
        [DisplayName("Lookup Column")]
        [Editor(typeof(FromPropertyComboBoxEditor), typeof(FromPropertyComboBoxEditor))]
        public Property From
        {
            get { return Item.LookupProperty; }
            set
            {
                if (Item.LookupProperty != value)
                {
                    // Unlike Table, no change notification follows here.
                    Item.LookupProperty = value;
                }
            }
        }
        [Editor(typeof(ToPropertyComboBoxEditor), typeof(ToPropertyComboBoxEditor))]
        [DisplayName("Output Column")]
        public Property To
        {
            get { return Item.OutputProperty; }
            set
            {
                if (Item.OutputProperty != value)
                {
                    Item.OutputProperty = value;
                }
            }
        }
        public LookupDescriptor(Lookup association)
            : base(association)
        {
        }
        public LookupDescriptor()
            : this(new Lookup())
        {
        }
        public void SetProperty(Property property)
        {
            // The name is copied from the property only when it is null or empty, so an existing
            // name is never overwritten.
            if (string.IsNullOrEmpty(Item.Name))
            {
                Item.Name = property.Name;
            }

            property.Lookups.Add(Item);
        }
        public List<object> GetClassifiers()
        {
            var classifier = Item.Property.Classifier;

            // Offers every classifier in the model except the one owning the lookup's property;
            // e.g. with Orders, Customers and Regions, and the property on Orders, it offers
            // Customers and Regions.
            return classifier.Model.Classifiers.Where(c => c.Uid != classifier.Uid).Select(c => (object)c).ToList();
        }
        public List<object> GetFromProperties()
        {
            var classifier = Table;
            if (classifier == null)
            {
                // Null means no Table has been chosen yet, which leaves the column editor without
                // choices.
                return null;
            }

            return classifier.Properties.Select(p => (object)p).ToList();
        }
        public List<object> GetToProperties()
        {
            var classifier = Table;
            if (classifier == null)
            {
                return null;
            }

            // Output candidates are the same full property list as GetFromProperties, with no type
            // filter.
            return classifier.Properties.Select(p => (object)p).ToList();
        }
        public object Clone()
        {
            //Hack: No need to deep copy i think, just return a new one.
            return new LookupDescriptor(Item);
        }
    }
}
