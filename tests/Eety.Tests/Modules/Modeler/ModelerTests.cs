using System;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules;
using Inject.Modules.Modeler.Integration;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Modules.Modeler
{
    public class ModelerTests : IDisposable
    {
        private readonly UnityContainer _Container = new UnityContainer();
        private readonly Model _Model = new Model();

        public ModelerTests()
        {
            _Container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            _Container.RegisterType<IUnitOfWork, PeopleUnitOfWork>();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(_Container));
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        private Classifier Add(string name, params string[] properties)
        {
            var classifier = new Classifier { Name = name };
            _Model.Classifiers.Add(classifier);
            foreach (var property in properties)
                classifier.Properties.Add(new Property { Name = property.TrimEnd('*'), IsKey = property.EndsWith("*"), DataType = DataType.Integer });
            return classifier;
        }

        [Fact]
        public void AssociationReferencesTheTargetKeys()
        {
            var order = Add("Order", "No*", "CustomerId", "Branch");
            var customer = Add("Customer", "Id*", "Branch*", "Name");
            Add("Empty");
            var association = new AssociationDescriptor();
            association.SetFrom(order);

            Assert.Equal("Order", association.Name);
            Assert.Equal(new[] { "Customer", "Empty" }, association.GetClassifiers().Cast<Classifier>().Select(c => c.Name));
            association.To = customer;
            var references = association.References;
            Assert.Equal("Customer", association.Name);
            Assert.Same(order, _Model.Associations.Single().From);
            Assert.Equal(new[] { "Id", "Branch" }, references.Select(r => r.To));
            references[0].From = order.Properties[1];
            Assert.Equal("CustomerId/Id", references[0].Name);
            Assert.Equal(order.Properties.Cast<object>(), references[0].GetFromProperties());

            association.Remove(references[1]);
            Assert.Equal(new[] { "Id" }, association.References.Select(r => r.To));
        }

        [Fact]
        public void LookupOnAPropertyResolvesItsColumnsInTheChosenTable()
        {
            var order = Add("Order", "No*", "CountryCode");
            var country = Add("Country", "Code*", "Name");
            var property = new PropertyDescriptor(order.Properties[1]);
            var lookup = new LookupDescriptor();
            property.SetProperty(lookup);
            property.SetProperty(new LookupDescriptor { Name = "Mine" });

            Assert.Equal(new[] { "CountryCode", "Mine" }, property.Lookups.Select(l => l.Name));
            Assert.Equal(new object[] { country }, lookup.GetClassifiers());
            Assert.Null(lookup.GetFromProperties());
            lookup.Table = country;
            lookup.From = country.Properties[0];
            lookup.To = country.Properties[1];
            var saved = order.Properties[1].Lookups[0];
            Assert.Same(country, saved.Table);
            Assert.Same(country.Properties[0], saved.LookupProperty);
            Assert.Same(country.Properties[1], saved.OutputProperty);
            Assert.Equal(country.Properties.Cast<object>(), lookup.GetToProperties());

            property.Remove(lookup);
            Assert.Equal(new[] { "Mine" }, order.Properties[1].Lookups.Select(l => l.Name));
        }

        [Fact]
        public void ClassifierListsAndRemovesOnlyItsOwnAssociationsAndOperations()
        {
            var sale = Add("Sale", "Id*");
            var total = Add("Total", "Id*");
            var descriptor = new ClassifierDescriptor(sale);
            descriptor.SetFrom(new AssociationDescriptor());
            new AssociationDescriptor().SetFrom(total);
            descriptor.SetFrom(new AggregationDescriptor());
            descriptor.SetFrom(new UnpivotDescriptor());
            new AggregationDescriptor().SetFrom(total);
            _Model.Operations.Add(new ClassifierOperation { FromUid = sale.Uid });

            Assert.Equal(new[] { typeof(AggregationDescriptor), typeof(UnpivotDescriptor) }, descriptor.Operations.Select(o => o.GetType()));
            descriptor.Remove(descriptor.Associations.Single());
            descriptor.Remove(descriptor.Operations[0]);
            Assert.Equal(new[] { total.Uid }, _Model.Associations.Select(a => a.FromUid));
            Assert.IsType<UnpivotDescriptor>(descriptor.Operations.Single());
            Assert.Equal(3, _Model.Operations.Count);
        }

        [Fact]
        public void UpAndDownInAClassifiersDialogsMoveItsOwnAssociationsAndOperations()
        {
            var first = Add("First", "Id*");
            var second = Add("Second", "Id*");
            var descriptor = new ClassifierDescriptor(second);
            new AssociationDescriptor().SetFrom(first);
            descriptor.SetFrom(new AssociationDescriptor());
            descriptor.SetFrom(new AssociationDescriptor());
            new AggregationDescriptor().SetFrom(first);
            descriptor.SetFrom(new AggregationDescriptor());
            descriptor.SetFrom(new UnpivotDescriptor());
            var associations = _Model.Associations.Select(a => a.Uid).ToList();
            var operations = _Model.Operations.Select(o => o.Uid).ToList();

            // Up on the second entry of the second classifier's lists, as the dialogs pass it.
            descriptor.Move(1, 0);
            descriptor.MoveOperation(1, 0);

            Assert.Equal(new[] { associations[0], associations[2], associations[1] }, _Model.Associations.Select(a => a.Uid));
            Assert.Equal(new[] { operations[0], operations[2], operations[1] }, _Model.Operations.Select(o => o.Uid));
        }

        [Fact]
        public void AggregationHoldsOneAggregatePerTargetKeyOrCountsAll()
        {
            var sale = Add("Sale", "Id*", "Amount");
            var total = Add("Total", "Year*", "Month*", "Amount");
            var aggregation = new Aggregation { To = total };
            _Model.Operations.Add(aggregation);
            AggregationFactory.Rebuild(aggregation, sale);

            Assert.Same(sale, aggregation.From);
            Assert.Equal(new[] { "Year", "Month" }, aggregation.Aggregates.Select(a => a.To.Name));
            Assert.All(aggregation.Aggregates, a => Assert.Equal(AggregateOperator.Maximum, a.Operator));

            var sum = new AggregateDescriptor(aggregation.Aggregates[0]) { From = sale.Properties[1] };
            Assert.Equal("Amount/Year", sum.Name);
            Assert.Contains(AggregateOperator.Sum, sum.GetOperators());
            sum.Operator = AggregateOperator.Count;
            Assert.Same(Aggregation.All, sum.From);
            Assert.Equal("*/Year", sum.Name);

            // A new aggregate counts all rows: its source is the "*" property and Count is its only operator.
            var count = new AggregateDescriptor();
            count.SetAggregation(aggregation);
            Assert.Same(Aggregation.All, count.From);
            Assert.Equal(new object[] { Aggregation.All }, count.GetFromProperties());
            Assert.Equal(new object[] { AggregateOperator.Count }, count.GetOperators());
        }

        [Fact]
        public void UnpivotMapsSourceKeysToTargetKeysAndOtherColumnsToTheValue()
        {
            var sheet = Add("Sheet", "Id*", "Jan", "Feb");
            var sales = Add("Sales", "Id*", "Month", "Amount");
            var unpivot = UnpivotFactory.Create(sales);
            _Model.Operations.Add(unpivot);
            unpivot.FromUid = sheet.Uid;
            unpivot.Pivot = sales.Properties[1];
            unpivot.Value = sales.Properties[2];

            var mappings = sheet.Properties.Select(p => new UnpivotMappingDescriptor(UnpivotMappingFactory.Create(unpivot, p))).ToList();
            mappings.ForEach(m => m.SetUnpivot(unpivot));
            Assert.Equal(new[] { true, false, false }, mappings.Select(m => m.IsKey));
            Assert.Equal(new object[] { "Jan", "Feb" }, mappings.Skip(1).Select(m => m.Value));
            Assert.Equal(new object[] { sales.Properties[0] }, mappings[0].GetToProperties());
            Assert.Equal(new object[] { sales.Properties[2] }, mappings[1].GetToProperties());

            mappings[1].IsKey = true;
            Assert.False(mappings[1].IsValue);
            mappings[1].IsValue = false;
            Assert.True(mappings[1].IsKey);
            mappings[1].IsKey = false;
            Assert.Empty(mappings[1].GetToProperties());
        }

        [Fact]
        public void FilterConditionsAfterTheFirstAreJoinedWithAnd()
        {
            var filter = new Filter();
            var first = ConditionExpressionFactory.Create(filter);
            var second = ConditionExpressionFactory.Create(filter);

            Assert.Equal(new Condition[] { first, second }, filter.Conditions);
            Assert.Equal(ConjunctionType.None, first.Conjunction);
            Assert.Equal(ConjunctionType.And, second.Conjunction);

            // A copied filter keeps each condition's conjunction, a group's too.
            filter.Conditions.Add(new ConditionGroup { Conjunction = ConjunctionType.Or });
            Assert.Equal(ConjunctionType.Or, filter.Clone().Conditions[2].Conjunction);

            // A condition put first drops its link, and the one it displaces is joined with AND.
            filter.Conditions.Insert(0, new ConditionGroup { Conjunction = ConjunctionType.Or });
            Assert.Equal(ConjunctionType.None, filter.Conditions[0].Conjunction);
            Assert.Equal(ConjunctionType.And, first.Conjunction);
        }

        [Fact]
        public void ModuleRegistersTheDimensionModelLocator()
        {
            new ModelerModule(_Container, null).Initialize();

            Assert.Empty(DimensionModelFactory.Create());
            Assert.Null(DimensionAttributeFactory.Create("model", "attribute"));
        }
    }
}
