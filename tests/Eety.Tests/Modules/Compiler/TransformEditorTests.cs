using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommonServiceLocator;
using Eety.Tests.Runtime;
using Framework.Application.Data;
using Framework.Collections;
using Framework.Validation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Runtime;
using Unity;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// The transform editors' templates as an operation hands them to its editor, with the template
    /// factories the compiler module exports (composed through a TypeCatalog, since the module's
    /// assembly holds WPF views), and values set through them in the transform phase's run.
    /// </summary>
    public class TransformEditorTests : IDisposable
    {
        private readonly Engine _Engine = new Engine();

        public TransformEditorTests()
        {
            var locator = new DelegateTemplateFactoryLocator();
            new CompositionContainer(new TypeCatalog(typeof(ClassifierAggregationTransformTemplateFactory), typeof(PropertyDateAddTransformTemplateFactory),
                typeof(PropertyRegexReplaceTransformTemplateFactory), typeof(PropertyStringExpressionTransformTemplateFactory),
                typeof(PropertyValueSwitchTransformTemplateFactory), typeof(PropertyFormulaTransformTemplateFactory))).ComposeParts(locator);
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterInstance<IDelegateTemplateFactoryLocator>(locator);
        }

        public void Dispose()
        {
            _Engine.Dispose();
        }

        private static object[] Run(TransformPhase phase, Classifier classifier, params object[] row)
        {
            var context = Engine.Context(classifier);
            Engine.Insert(context, classifier, row);
            var task = new WorkflowTransformPhase(phase, context);
            task.Start(new CancellationTokenSource());
            Assert.Equal(TaskStatus.RanToCompletion, task.Status);
            return Engine.Rows(context, classifier).Single();
        }

        [Fact]
        public void EachTransformWithATemplateClassGetsItsEditorAndTheOthersTheGenericOne()
        {
            var sales = _Engine.Class("Sale", ("Id", DataType.Integer), ("Code", DataType.String));
            var phase = _Engine.Phase<TransformPhase>();
            var factories = new ITransformFactory<Property>[] { new PropertyDateAddTransformFactory(), new PropertyRegexReplaceTransformFactory(), new PropertyStringExpressionTransformFactory(),
                new PropertyValueSwitchTransformFactory(), new PropertyFormulaTransformFactory(), new PropertyRegexMatchTransformFactory() };

            Assert.IsType<ClassifierAggregationTransformTemplate>(Engine.Transform(phase, sales, new ClassifierAggregationTransformFactory()).Template);
            Assert.Equal(new[] { typeof(PropertyDateAddTransformTemplate), typeof(PropertyRegexReplaceTransformTemplate), typeof(PropertyStringExpressionTransformTemplate),
                typeof(PropertyValueSwitchTransformTemplate), typeof(PropertyFormulaTransformTemplate), typeof(ModelElementTransformTemplate<Property>) },
                factories.Select(f => Engine.Transform(phase, sales.Properties[1], f).Template.GetType()));
        }

        [Fact]
        public void ADateAddAmountSetInItsEditorMovesTheDateInTheRun()
        {
            var events = _Engine.Class("Event", ("Id", DataType.Integer), ("Due", DataType.DateTime));
            var phase = _Engine.Phase<TransformPhase>();
            var editor = (PropertyDateAddTransformTemplate)Engine.Transform(phase, events.Properties[1], new PropertyDateAddTransformFactory()).Template;
            editor.Scope = DateScope.Day;
            editor.Value = 3;

            Assert.Equal(new DateTime(2001, 2, 2), Run(phase, events, new object[] { 1, new DateTime(2001, 1, 30) })[1]);
        }

        [Fact]
        public void AValueSwitchTypedInItsEditorOnAnIntegerPropertyReplacesTheValueInTheRun()
        {
            var sales = _Engine.Class("Sale", ("Id", DataType.Integer), ("Grade", DataType.Integer));
            var phase = _Engine.Phase<TransformPhase>();
            var operation = Engine.Transform(phase, sales.Properties[1], new PropertyValueSwitchTransformFactory());
            // A row as the editor's list adds it to the operation's map (the list itself is a WPF
            // collection view), with the text the grid's cells hand on.
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<IValidationFactory, ValidationFactory>();
            var values = new KeyValueCollection<object, object>();
            operation.Arguments[PropertyValueSwitchTransformFactory.Values] = values;
            var item = new KeyValue<object, object>();
            values.Add(item);
            var row = new PropertyValueSwitchViewModel(typeof(int), values, item);
            row.Key.Value = "1";
            row.Value.Value = "100";

            Assert.Equal(100, Run(phase, sales, new object[] { 1, 1 })[1]);
        }

        [Fact]
        public void TextsAppendedInTheStringExpressionEditorJoinInTheRun()
        {
            var people = _Engine.Class("Person", ("Id", DataType.Integer), ("Label", DataType.String));
            var phase = _Engine.Phase<TransformPhase>();
            var editor = (PropertyStringExpressionTransformTemplate)Engine.Transform(phase, people.Properties[1], new PropertyStringExpressionTransformFactory()).Template;
            foreach (var text in new[] { "C:\\Users", "!" })
            {
                editor.Text.Text = text;
                editor.AppendTextCommand.Execute(null);
            }

            Assert.Equal("\"C:\\Users\" + \"!\"", editor.FormulaText);
            Assert.Equal("C:\\Users!", Run(phase, people, new object[] { 1 })[1]);
        }
    }
}
