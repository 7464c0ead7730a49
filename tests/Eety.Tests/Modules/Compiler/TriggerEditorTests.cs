using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Runtime;
using Framework.Application.Data;
using Framework.Validation;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Runtime;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// A trigger's editor template, found as the selected trigger node's Template: its factory asks
    /// the template factories the compiler module exports (composed here through a TypeCatalog, as
    /// the module's assembly holds WPF views) for the one registered for the trigger's type. The
    /// node validates its trigger through the infrastructure module's validation factory.
    /// </summary>
    public class TriggerEditorTests
    {
        private static readonly Type[] Exports =
        {
            typeof(DataEntityAddRowsTriggerTemplateFactory), typeof(DataEntityDefaultValuesTriggerTemplateFactory),
            typeof(DataEntityDeleteRowsTriggerTemplateFactory), typeof(DataPropertyBadDateFormatTriggerTemplateFactory),
            typeof(DataPropertyBadDecimalFormatTriggerTemplateFactory), typeof(DataPropertyBadIntegerFormatTriggerTemplateFactory),
            typeof(DataPropertyExtractConverterTriggerTemplateFactory), typeof(DataPropertyLoadConverterTriggerTemplateFactory)
        };

        private static Engine Join()
        {
            var engine = new Engine();
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            container.RegisterType<IValidationFactory, ValidationFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDelegateTemplateFactoryLocator, DelegateTemplateFactoryLocator>(new ContainerControlledLifetimeManager());
            new CompositionContainer(new TypeCatalog(Exports)).ComposeParts(container.Resolve<IDelegateTemplateFactoryLocator>());
            return engine;
        }

        private static DataEntityMapping Map(Engine engine, DataType type, Type column)
        {
            return engine.Map(new Connection { Name = "db" }, engine.Class("Item", ("Id", DataType.Integer), ("Value", type)), "item", typeof(int), column);
        }

        [Fact]
        public void AConverterTriggerGetsTheEditorTemplateForItsPropertysTypes()
        {
            using (var engine = Join())
            {
                var entity = Map(engine, DataType.Decimal, typeof(string));
                var node = new DataPropertyTriggerWorkflowViewModel(Engine.Trigger(entity, 1, new DataPropertyExtractConverterTriggerFactory()), null);
                var load = Engine.Trigger(entity, 1, new DataPropertyLoadConverterTriggerFactory());

                Assert.Equal(typeof(DataPropertyExtractConverterTrigger), ((IDelegateDescriptor)node).Type);
                var template = Assert.IsType<StringDecimalConverterTemplate>((object)((dynamic)node).Template);
                Assert.Equal(new[] { typeof(string), typeof(decimal) }, new[] { template.SourceType, template.TargetType });
                Assert.IsType<DecimalStringConverterTemplate>(load.Template);
            }
        }

        [Fact]
        public void ANumberStyleChosenInItsEditorIsCheckedAgainInTheReopenedSolution()
        {
            using (var engine = Join())
            {
                var entity = engine.Map(engine.Sqlite(engine.Path(".sqlite")), engine.Class("Item", ("Id", DataType.Integer), ("Value", DataType.Decimal)), "item");
                ((DataPropertyBadDecimalFormatTriggerTemplate)Engine.Trigger(entity, 1, new DataPropertyBadDecimalFormatTriggerFactory()).Template).Currency = true;

                Engine.Open(() => new SolutionFileService().Load(engine.Save()));
                var trigger = SolutionLocator.Resolve().Application.Mappings.Single().Sources.Single().Entities.Single().Properties[1].Triggers.Single();
                Assert.True(((DataPropertyBadDecimalFormatTriggerTemplate)trigger.Template).Currency);
            }
        }

        [Fact]
        public void TypesWithoutAnEditorOfTheirOwnGetTheGenericOne()
        {
            using (var engine = Join())
            {
                // A double reads as a decimal; a date from an integer has no converter editor; a
                // truncate trigger has no template factory.
                Assert.IsType<StringDecimalConverterTemplate>(Engine.Trigger(Map(engine, DataType.Double, typeof(string)), 1, new DataPropertyExtractConverterTriggerFactory()).Template);
                var entity = Map(engine, DataType.DateTime, typeof(int));
                Assert.IsType<DataPropertyConverterTriggerTemplate>(Engine.Trigger(entity, 1, new DataPropertyExtractConverterTriggerFactory()).Template);
                Assert.IsType<MappingElementTriggerTemplate<DataProperty, DataPropertyMapping>>(Engine.Trigger(entity, 1, new DataPropertyTruncateTriggerFactory()).Template);
            }
        }
    }
}
