using System;
using System.Linq;
using Eety.Tests.Application;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Xunit;

namespace Eety.Tests.Models
{
    public class RuntimeRuleTests
    {
        [Fact]
        public void WorkflowRunsOnItsScheduleOrAlways()
        {
            var workflow = new Workflow { Scheduling = "0 0 2 * * ?" };
            var at = new DateTime(2024, 5, 1, 2, 0, 0, DateTimeKind.Local).ToUniversalTime();
            Assert.True(workflow.IsScheduled(at));
            Assert.False(workflow.IsScheduled(at.AddMinutes(1)));
            Assert.True(new Workflow().IsScheduled(at.AddMinutes(1)));
        }

        [Fact]
        public void FilterConditionsBecomeAPredicateOnTheColumnType()
        {
            var entity = new DataEntity { Name = "People" };
            entity.Properties.Add(new DataProperty { Name = "Age", Identifier = "Age", TypeInfo = TypeInfo.Create(typeof(int)) });
            var filter = new DataFilter();
            filter.Conditions.Add(new DataConditionExpression { Property = "Age", Operator = OperatorType.GreaterThan, Value = "30" });
            filter.Conditions.Add(new DataConditionExpression { Property = "Age", Operator = OperatorType.LesserThanOrEqual, Value = 40L, Conjunction = ConjunctionType.And });

            var predicate = DataFilterExpressionBuilder.Build(entity, filter).Compile();

            Func<int, bool> match = age => predicate(Fake<IItem>.Of(m => m == "get_Item" ? (object)age : null));
            Assert.True(match(35));
            Assert.True(match(40));
            Assert.False(match(30));
            Assert.False(match(41));
            Assert.Null(DataFilterExpressionBuilder.Build(entity, new DataFilter()));
        }

        [Fact]
        public void AClonedConnectionKeepsItsCompositeDefinitions()
        {
            var connection = new Connection();
            connection.Definitions.Add(new UserDefinitionEntity { Entity = new DataCompositeEntity(), SourceName = "sales" });

            var copy = Assert.IsType<UserDefinitionEntity>(Assert.Single(connection.Clone().Definitions));
            Assert.Equal("sales", copy.SourceName);
            Assert.True(copy.Entity.IsComposite);
        }

        [Fact]
        public void MappedPropertyTakesItsTypeFromTheModel()
        {
            var model = new Model();
            var classifier = new Classifier { Name = "Person" };
            var age = new Inject.Models.Modeler.Property { Name = "Age", DataType = DataType.Integer };
            classifier.Properties.Add(age);
            model.Classifiers.Add(classifier);
            var application = new Inject.Models.Runtime.Application { Model = model };
            var mapping = new DataMapping();
            application.Mappings.Add(mapping);
            var source = new DataSourceMapping();
            mapping.Sources.Add(source);
            var entity = new DataEntityMapping { EntityName = "people" };
            source.Entities.Add(entity);
            var text = new DataPropertyMapping { PropertyUid = age.Uid, TypeInfo = TypeInfo.Create(10) };
            var number = new DataPropertyMapping { PropertyUid = age.Uid, TypeInfo = TypeInfo.Create(typeof(int)) };
            var lost = new DataPropertyMapping { PropertyUid = Guid.NewGuid(), PropertyName = "gone" };
            entity.Properties.Add(text);
            entity.Properties.Add(number);
            entity.Properties.Add(lost);

            Assert.Equal(typeof(int), text.PropertyDataType);
            Assert.True(text.ConvertionNeeded);
            Assert.False(number.ConvertionNeeded);
            Assert.False(lost.ConvertionNeeded);
            var error = Assert.Throws<InvalidOperationException>(() => lost.PropertyDataType);
            Assert.Contains("gone", error.Message);
            Assert.Contains("people", error.Message);
        }
    
        private class Factory : TriggerFactory
        {
            public Factory(TriggerTask task) : base(null, null, null, 0, new string[0], null, task, TriggerEvent.Before)
            {
            }
        }

        [Fact]
        public void TriggerFactoriesMatchThePhaseTheyRunIn()
        {
            Assert.True(new Factory(TriggerTask.Create).Match(TriggerTask.Load));
            Assert.True(new Factory(TriggerTask.SourceStart).Match(TriggerTask.Execution));
            Assert.False(new Factory(TriggerTask.Create).Match(TriggerTask.Transform));
            Assert.True(new Factory(TriggerTask.All).Match(TriggerTask.Transform));
        }
    }
}
