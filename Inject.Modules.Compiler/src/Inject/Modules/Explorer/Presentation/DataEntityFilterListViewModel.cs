using System.Collections.Generic;
using System.Linq;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Modules.Explorer.Presentation
{
    /// <summary>
    /// One row per condition of the filter; Add appends a condition to the filter and each row's
    /// delete takes its condition out of it. The entity's columns are the properties offered.
    /// </summary>
    public class DataEntityFilterListViewModel : ListViewModel<DataConditionExpression>, IDataEntityFilterListViewModel
    {
        private readonly CommandItemCollection<object> _Toolbar;

        public CommandItemCollection<object> Toolbar
        {
            get { return _Toolbar; }
        }

        public DataEntityFilterListViewModel(DataEntity entity, DataFilter filter)
            : base(false, l => Create(entity, filter, new DataConditionExpression(), true))
        {
            foreach (var condition in filter.Conditions.OfType<DataConditionExpression>())
                Items.Add(Create(entity, filter, condition, false));

            _Toolbar = new CommandItemCollection<object>
            {
                new CommandItem<object>("Add", null, AddNewCommand),
                new CommandItem<object>("Remove", null, RemoveCommand)
            };
        }

        private static IListViewItemModel<DataConditionExpression> Create(DataEntity entity, DataFilter filter, DataConditionExpression condition, bool add)
        {
            if (add)
                filter.Conditions.Add(condition);
            return new DataConditionViewModel(entity, filter, condition);
        }
    }

    /// <summary>
    /// One condition: column, operator and value.
    /// </summary>
    public class DataConditionViewModel : ListViewItemModel<DataConditionExpression>
    {
        private readonly DataEntity _Entity;
        private readonly DataFilter _Filter;

        public IEnumerable<string> Properties
        {
            get { return _Entity == null ? Enumerable.Empty<string>() : _Entity.Properties.Select(p => p.Identifier); }
        }

        public string Property
        {
            get { return Item.Property; }
            set { Item.Property = value; RaisePropertyChanged(() => Property); }
        }

        public OperatorType Operator
        {
            get { return Item.Operator; }
            set { Item.Operator = value; RaisePropertyChanged(() => Operator); }
        }

        public object Value
        {
            get { return Item.Value; }
            set { Item.Value = value; RaisePropertyChanged(() => Value); }
        }

        public DataConditionViewModel(DataEntity entity, DataFilter filter, DataConditionExpression item)
            : base(item)
        {
            _Entity = entity;
            _Filter = filter;
        }

        protected override void OnDelete(object var)
        {
            _Filter.Conditions.Remove(Item);
        }
    }
}
