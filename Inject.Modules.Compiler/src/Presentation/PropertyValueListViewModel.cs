using System.Collections.Generic;
using System.Linq;
using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Default values of a class's properties, one row per value; Add appends an empty value to the
    /// collection and each row's delete takes its value out of it.
    /// </summary>
    public class PropertyValueListViewModel : ListViewModel<PropertyValue>
    {
        public PropertyValueListViewModel(Classifier classifier, PropertyValueCollection values)
            : base(false, l => Create(classifier, values, new PropertyValue(), true))
        {
            foreach (var value in values)
                Items.Add(Create(classifier, values, value, false));
        }

        private static IListViewItemModel<PropertyValue> Create(Classifier classifier, PropertyValueCollection values, PropertyValue value, bool add)
        {
            if (add)
                values.Add(value);
            return new PropertyValueViewModel(classifier, values, value);
        }
    }

    /// <summary>
    /// One default value: the property it is for, chosen by Uid among the class's properties, and
    /// the value.
    /// </summary>
    public class PropertyValueViewModel : ListViewItemModel<PropertyValue>
    {
        private readonly Classifier _Classifier;
        private readonly PropertyValueCollection _Values;

        public IEnumerable<Property> Properties
        {
            get { return _Classifier.Properties; }
        }

        public Property Property
        {
            get { return _Classifier.Properties.FirstOrDefault(p => p.Uid == Item.Key); }
            set
            {
                Item.Key = value.Uid;
                RaisePropertyChanged(() => Property);
            }
        }

        public object Value
        {
            get { return Item.Value; }
            set
            {
                Item.Value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        public PropertyValueViewModel(Classifier classifier, PropertyValueCollection values, PropertyValue item)
            : base(item)
        {
            _Classifier = classifier;
            _Values = values;
        }

        protected override void OnDelete(object var)
        {
            _Values.Remove(Item);
        }
    }
}
