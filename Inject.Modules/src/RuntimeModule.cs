using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Data;
using Framework.Converters;
using Framework.Messaging;
using Framework.Navigation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Runtime.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the runtime: the engine's locators, filled with the plug-ins of the working
    /// folder as the console program fills them, the mediator, and the console that runs the
    /// solution's workflows. What the program has registered itself is kept.
    /// </summary>
    public class RuntimeModule : Framework.Modularity.Module
    {
        public RuntimeModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            RegisterIfMissing<IMediator, Mediator>(true);
            RegisterIfMissing<IApplicationConsoleModel, ApplicationConsoleModel>(false);
            RegisterIfMissing<IApplicationConsole, ApplicationConsole>(false);

            // Only the locators registered here are composed.
            var parts = new List<object>();
            if (RegisterIfMissing<IValueConverterLocator, ValueConverterLocator>(true))
                parts.Add(Container.Resolve<IValueConverterLocator>());
            if (RegisterIfMissing<ITriggerFactoryLocator, TriggerFactoryLocator>(true))
                parts.Add(Container.Resolve<ITriggerFactoryLocator>());
            if (RegisterIfMissing<ITransformFactoryLocator, TransformFactoryLocator>(true))
                parts.Add(Container.Resolve<ITransformFactoryLocator>());
            if (RegisterIfMissing<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(true))
                parts.Add(Container.Resolve<IProviderServiceFactoryLocator>());
            if (parts.Count > 0)
                new CompositionContainer(new DirectoryCatalog(System.AppDomain.CurrentDomain.BaseDirectory)).ComposeParts(parts.ToArray());
        }

        /// <summary>
        /// The compiler's debug view is the console, in the document region, over the model its
        /// request carries (the solution node's Open makes it and starts the run).
        /// </summary>
        protected override void RegisterViewsWithRegions()
        {
            Container.Resolve<IViewRequestObserver<Type>>().AddToMap(typeof(ICompilerDebugViewModel), new RegionView(RegionNames.DockingDocumentRegion, "CompilerDebug", () => new ApplicationConsoleView()), false);
        }

        private bool RegisterIfMissing<TFrom, TTo>(bool singleton) where TTo : TFrom
        {
            if (Container.IsRegistered<TFrom>())
                return false;

            if (singleton)
                Container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
            else
                Container.RegisterType<TFrom, TTo>();
            return true;
        }
    }
}
