using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Xunit;

namespace Eety.Tests.Runtime
{
    /// <summary>
    /// The transform phase over a workflow's data context, with the transforms MEF finds in the
    /// runtime assembly.
    /// </summary>
    public class TransformTests
    {
        private static object[][] Run(TransformPhase phase, DataContext context, Classifier result)
        {
            var task = new WorkflowTransformPhase(phase, context);
            task.Start(new CancellationTokenSource());
            Assert.Equal(TaskStatus.RanToCompletion, task.Status);
            return Engine.Rows(context, result);
        }

        private static PropertyFormula Formula(string text, params Property[] variables)
        {
            var formula = new PropertyFormula { Text = text };
            for (var i = 0; i < variables.Length; i++)
                formula.Variables.Add(new FormulaVariable { Name = "V" + (i + 1), VariableUid = variables[i].Uid });
            return formula;
        }

        [Fact]
        public void DatesMoveByTheirScopeAndBetweenLocalAndUniversalTime()
        {
            using (var engine = new Engine())
            {
                var events = engine.Class("Event", ("Id", DataType.Integer), ("Due", DataType.DateTime), ("Local", DataType.DateTime), ("Utc", DataType.DateTime));
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, events.Properties[1], new PropertyDateAddTransformFactory(), (PropertyDateAddTransformFactory.Scope, DateScope.Month), (PropertyDateAddTransformFactory.Value, 1));
                Engine.Transform(phase, events.Properties[2], new PropertyDateToLocalTransformFactory());
                Engine.Transform(phase, events.Properties[3], new PropertyDateToUniversalTransformFactory());
                var utc = new DateTime(2001, 2, 3, 12, 0, 0, DateTimeKind.Utc);
                var local = new DateTime(2001, 2, 3, 12, 0, 0, DateTimeKind.Local);
                var context = Engine.Context(events);
                Engine.Insert(context, events, new object[] { 1, new DateTime(2001, 1, 31), utc, local });

                var row = Run(phase, context, events).Single();

                Assert.Equal(new object[] { 1, new DateTime(2001, 2, 28), utc.ToLocalTime(), local.ToUniversalTime() }, row);
                Assert.Equal(new[] { DateTimeKind.Local, DateTimeKind.Utc }, new[] { ((DateTime)row[2]).Kind, ((DateTime)row[3]).Kind });
            }
        }

        [Fact]
        public void FormulasComputeAfterThePropertiesTheyRead()
        {
            using (var engine = new Engine())
            {
                var lines = engine.Class("Line", ("Id", DataType.Integer), ("Qty", DataType.Integer), ("Price", DataType.Integer), ("Net", DataType.Integer), ("Share", DataType.Integer), ("Bulk", DataType.Integer));
                var p = lines.Properties;
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, p[4], new PropertyFormulaTransformFactory(), (PropertyFormulaTransformFactory.Formula, Formula("Abs(V1 - 100) / V2", p[3], p[1])));
                Engine.Transform(phase, p[3], new PropertyFormulaTransformFactory(), (PropertyFormulaTransformFactory.Formula, Formula("V1 * V2", p[1], p[2])));
                Engine.Transform(phase, p[5], new PropertyFormulaTransformFactory(), (PropertyFormulaTransformFactory.Formula, Formula("V1 >= 2 && V2 < 10 || V2 > 50 ? 1 : 0", p[1], p[2])));
                var context = Engine.Context(lines);
                Engine.Insert(context, lines, new object[] { 1, 2, 30 }, new object[] { 2, 0, 60 }, new object[] { 3, 2, 5 });

                Assert.Equal(new[] { new object[] { 1, 2, 30, 60, 20, 0 }, new object[] { 2, 0, 60, 0, 0, 1 }, new object[] { 3, 2, 5, 10, 45, 1 } }, Run(phase, context, lines));

                // The designer's tokens keep both comparisons of a condition and the && joining them.
                var tokens = new FormulaBuilder(Formula("V1 >= 2 && V2 < 10 ? 1 : 0", p[1], p[2])).Build();
                Assert.Contains("&&", tokens);
                Assert.Contains(">=", tokens);
                Assert.Contains("<", tokens);
            }
        }

        [Fact]
        public void StringExpressionsJoinFunctionsLiteralsAndSubstrings()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("Person", ("Id", DataType.Integer), ("First", DataType.String), ("Last", DataType.String), ("Label", DataType.String));
                var p = people.Properties;
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, p[3], new PropertyStringExpressionTransformFactory(), (PropertyStringExpressionTransformFactory.Formula, Formula("ToUpper(V1) + \"-\" + V2[0,2] + Length(V2)", p[2], p[1])));
                var context = Engine.Context(people);
                Engine.Insert(context, people, new object[] { 1, "Ann", "Lee" });

                Assert.Equal("LEE-An3", Run(phase, context, people).Single()[3]);
            }
        }

        [Fact]
        public void TheDesignerOffersASingletonTransformOncePerElementAndARepeatableOneAgain()
        {
            using (var engine = new Engine())
            {
                var events = engine.Class("Event", ("Id", DataType.Integer), ("Start", DataType.DateTime), ("End", DataType.DateTime));
                events.Properties[0].Lookups.Add(new Lookup());
                var phase = engine.Phase<TransformPhase>();
                var dateAdd = new PropertyDateAddTransformFactory();
                Engine.Transform(phase, events.Properties[1], dateAdd);
                Engine.Transform(phase, events, new ClassifierLookupTransformFactory());
                var properties = new PropertyTransformFactoryCollectionFactory();

                Assert.DoesNotContain(properties.Create(phase, events.Properties[1]), f => f.Type == dateAdd.Type);
                Assert.Contains(properties.Create(phase, events.Properties[2]), f => f.Type == dateAdd.Type);
                Assert.Contains(new ClassifierTransformFactoryCollectionFactory().Create(phase, events), f => f.Type == typeof(ClassifierLookupTransform));
            }
        }

        [Fact]
        public void NewGuidsAndRandomValuesFillEachRowInTheirType()
        {
            using (var engine = new Engine())
            {
                var keys = engine.Class("Key", ("Id", DataType.Integer), ("Guid", DataType.Guid), ("Int", DataType.Integer), ("Long", DataType.Long), ("Text", DataType.String));
                var p = keys.Properties;
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, p[1], new PropertyNewGuidTransformFactory());
                foreach (var i in new[] { 2, 3, 4 })
                    Engine.Transform(phase, p[i], new PropertyRandomValueTransformFactory(), (PropertyRandomValueTransformFactory.Size, 4));
                var context = Engine.Context(keys);
                Engine.Insert(context, keys, new object[] { 1 }, new object[] { 2 });

                var rows = Run(phase, context, keys);

                Assert.NotEqual(rows[0][1], rows[1][1]);
                Assert.Equal(new[] { typeof(Guid), typeof(int), typeof(long), typeof(string) }, rows[0].Skip(1).Select(v => v.GetType()));
                // Random bytes are read as two's complement for a signed byte.
                Assert.Equal((sbyte)-1, BitConverterFactory.Create(new Property { DataType = DataType.SByte })(new byte[] { 0xFF }));
            }
        }

        [Fact]
        public void RegularExpressionsMatchReplaceAndSplitASourceProperty()
        {
            using (var engine = new Engine())
            {
                var codes = engine.Class("Code", ("Id", DataType.Integer), ("Code", DataType.String), ("Number", DataType.String), ("Masked", DataType.String), ("Tail", DataType.String));
                var p = codes.Properties;
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, p[2], new PropertyRegexMatchTransformFactory(), ("Source", p[1].Uid), ("Pattern", @"(\d+)"), ("Match", (ushort)2), ("Group", (ushort)1));
                Engine.Transform(phase, p[3], new PropertyRegexReplaceTransformFactory(), ("Source", p[1].Uid), ("Pattern", "[a-z]"), ("Replacement", "#"), ("IgnoreCase", true));
                Engine.Transform(phase, p[4], new PropertyRegexSplitTransformFactory(), ("Source", p[1].Uid), ("Pattern", "-"), ("Part", (ushort)2));
                var context = Engine.Context(codes);
                Engine.Insert(context, codes, new object[] { 1, "AB-12-cd-3" });

                Assert.Equal(new object[] { 1, "AB-12-cd-3", "3", "##-12-##-3", "cd" }, Run(phase, context, codes).Single());
            }
        }

        [Fact]
        public void ValueSwitchReplacesListedValuesAndNull()
        {
            using (var engine = new Engine())
            {
                var states = engine.Class("State", ("Id", DataType.Integer), ("State", DataType.String));
                var phase = engine.Phase<TransformPhase>();
                var values = new KeyValueCollection<object, object> { new KeyValue<object, object>("a", "Active"), new KeyValue<object, object>(null, "None") };
                Engine.Transform(phase, states.Properties[1], new PropertyValueSwitchTransformFactory(), (PropertyValueSwitchTransformFactory.Values, values));
                var context = Engine.Context(states);
                Engine.Insert(context, states, new object[] { 1, "a" }, new object[] { 2 }, new object[] { 3, "b" });

                Assert.Equal(new object[] { "Active", "None", "b" }, Run(phase, context, states).Select(r => r[1]));
            }
        }
    
        [Fact]
        public void AggregationsGroupRowsIntoTheTargetClassifier()
        {
            using (var engine = new Engine())
            {
                var sales = engine.Class("Sale", ("Id", DataType.Integer), ("Region", DataType.String), ("Amount", DataType.Integer));
                var totals = engine.Class("Total", ("Region", DataType.String), ("Sum", DataType.Integer), ("Average", DataType.Double), ("Count", DataType.Integer),
                    ("Minimum", DataType.Integer), ("Maximum", DataType.Integer), ("Distinct", DataType.Integer));
                var aggregation = new Aggregation { FromUid = sales.Uid, ToUid = totals.Uid };
                engine.Model.Operations.Add(aggregation);
                var operators = new[] { AggregateOperator.GroupBy, AggregateOperator.Sum, AggregateOperator.Average, AggregateOperator.Count, AggregateOperator.Minimum, AggregateOperator.Maximum, AggregateOperator.Distinct };
                for (var i = 0; i < operators.Length; i++)
                    aggregation.Aggregates.Add(new Aggregate { Operator = operators[i], FromUid = (i == 0 ? sales.Properties[1] : sales.Properties[2]).Uid, ToUid = totals.Properties[i].Uid });
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, totals, new ClassifierAggregationTransformFactory(), (ClassifierAggregationTransformFactory.Aggregation, aggregation.Uid));
                var context = Engine.Context(sales, totals);
                Engine.Insert(context, sales, new object[] { 1, "N", 4 }, new object[] { 2, "N", 1 }, new object[] { 3, "S", 5 }, new object[] { 4, "N" }, new object[] { 5, "N", 4 });

                Assert.Equal(new[] { new object[] { "N", 9, 3.0, 4, 1, 4, 2 }, new object[] { "S", 5, 5.0, 1, 5, 5, 1 } }, Run(phase, context, totals));
            }
        }

        [Fact]
        public void FilteredRecordsAreDeletedForTheLoadOrDiscarded()
        {
            using (var engine = new Engine())
            {
                var orders = engine.Class("Order", ("Id", DataType.Integer), ("Amount", DataType.Integer));
                var phase = engine.Phase<TransformPhase>();
                Func<OperatorType, int, Filter> filter = (op, value) =>
                {
                    var f = new Filter();
                    f.Conditions.Add(new ConditionExpression { Property = orders.Properties[1].Uid, Operator = op, Value = value });
                    return f;
                };
                Engine.Transform(phase, orders, new ClassifierDeleteRecordTransformFactory(), (ClassifierDeleteRecordTransformFactory.Filter, filter(OperatorType.GreaterThan, 10)));
                Engine.Transform(phase, orders, new ClassifierDiscardRecordTransformFactory(), (ClassifierDiscardRecordTransformFactory.Filter, filter(OperatorType.Equal, 0)));
                var context = Engine.Context(orders);
                Engine.Insert(context, orders, new object[] { 1, 5 }, new object[] { 3, 0 }, new object[] { 4, 70 });
                context[orders.Uid].Add(Engine.Item(context, orders, 2, 50), ContextAggregation.Intersection, ContextConflict.Keep);

                Assert.Equal(new object[] { 1, 2 }, Run(phase, context, orders).Select(r => r[0]));
                Assert.Equal(new[] { ItemState.Added, ItemState.Deleted }, context[orders.Uid].Select(i => true).OrderBy(i => i[orders.Properties[0].Uid]).Select(i => i.State).ToArray());
            }
        }

        [Fact]
        public void LookupsCopyTheMatchingRowsOutput()
        {
            using (var engine = new Engine())
            {
                var countries = engine.Class("Country", ("Code", DataType.String), ("Name", DataType.String));
                var orders = engine.Class("Order", ("Id", DataType.Integer), ("Code", DataType.String), ("Country", DataType.String));
                var lookup = new Lookup { TableUid = countries.Uid, LookupUid = countries.Properties[0].Uid, OutputUid = countries.Properties[1].Uid };
                orders.Properties[1].Lookups.Add(lookup);
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, orders, new ClassifierLookupTransformFactory(), (ClassifierLookupTransformFactory.Lookup, lookup.Uid), (ClassifierLookupTransformFactory.Target, orders.Properties[2].Uid));
                var context = Engine.Context(countries, orders);
                Engine.Insert(context, countries, new object[] { "DE", "Germany" }, new object[] { "FR", "France" }, new object[] { "IT", "Italy" });
                Engine.Insert(context, orders, new object[] { 1, "FR" }, new object[] { 2, "XX" });

                Assert.Equal(new object[] { "France", null }, Run(phase, context, orders).Select(r => r[2]));
            }
        }

        [Fact]
        public void UnpivotTurnsColumnsIntoRows()
        {
            using (var engine = new Engine())
            {
                var sales = engine.Class("Sale", ("Id", DataType.Integer), ("Q1", DataType.Integer), ("Q2", DataType.Integer));
                var quarters = engine.Class("Quarter", ("Id", DataType.Integer), ("Quarter", DataType.String), ("Amount", DataType.Integer));
                quarters.Properties[1].IsKey = true;
                var unpivot = new Unpivot { FromUid = sales.Uid, ToUid = quarters.Uid, PivotUid = quarters.Properties[1].Uid, ValueUid = quarters.Properties[2].Uid };
                engine.Model.Operations.Add(unpivot);
                unpivot.Mapping.Add(new UnpivotMapping { Type = UnpivotMappingType.Key, FromUid = sales.Properties[0].Uid, ToUid = quarters.Properties[0].Uid });
                unpivot.Mapping.Add(new UnpivotMapping { Type = UnpivotMappingType.Value, FromUid = sales.Properties[1].Uid, Value = "Q1" });
                unpivot.Mapping.Add(new UnpivotMapping { Type = UnpivotMappingType.Value, FromUid = sales.Properties[2].Uid, Value = "Q2" });
                var phase = engine.Phase<TransformPhase>();
                Engine.Transform(phase, quarters, new ClassifierUnpivotTransformFactory(), (ClassifierUnpivotTransformFactory.Unpivot, unpivot.Uid));
                var context = Engine.Context(sales, quarters);
                Engine.Insert(context, sales, new object[] { 1, 10, 20 }, new object[] { 2, 30, 40 });

                var rows = Run(phase, context, quarters).OrderBy(r => (int)r[0] * 10 + (int)r[2]);
                Assert.Equal(new[] { new object[] { 1, "Q1", 10 }, new object[] { 1, "Q2", 20 }, new object[] { 2, "Q1", 30 }, new object[] { 2, "Q2", 40 } }, rows);
            }
        }
    }
}
