/*
 * Configures the Unity container for the console. It registers the framework services, composes
 * plugin exports from the program folder into the locator singletons, creates a few singletons
 * eagerly, and then lets Prism add its defaults. When Prism builds the shell, the project file
 * named by the command-line argument is loaded before the console view is resolved and shown. The
 * file path is captured in the constructor and is read only in CreateShell.
 */
using System.Windows;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Microsoft.Practices.Prism.Logging;
using Unity;
using Unity.Lifetime;
using Framework;
using Framework.Converters;
using Framework.Integration;
using Framework.Reflection.Caching;
using Framework.Validation;
using Inject.Models.Runtime;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Messaging;
using Inject.Modules.Infrastructure;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Runtime.Presentation;
using Inject.Runtime;
using IApplicationConsole = Inject.Runtime.IApplicationConsole;
using Microsoft.Practices.Prism.UnityExtensions;
using Inject.Modules.Infrastructure.Loggers;

namespace Ellerio.Eety.Console
{
    public class Bootstrapper : UnityBootstrapper
    {
        private readonly string _FilePath;
        
        /// <summary>
        /// Path to the project file to open when the program starts.
        /// </summary>
        public string FilePath { get { return _FilePath; } }
        
        public Bootstrapper(StartupEventArgs e)
        {
            // App.OnStartup checks that there is exactly one argument before constructing this
            // class, so index 0 exists here.
            _FilePath = e.Args[0];
        }

        #region Overrides
        protected override void ConfigureContainer()
        {
            // Register types for all common services.
            RegisterTypeIfMissing(typeof(IClassCache), typeof(ApplicationClassCache), true);
            // The true flag registers the mapping as a singleton, and the IfMissing form leaves
            // any existing registration in place.
            RegisterTypeIfMissing(typeof(IValidationFactory), typeof(ValidationFactory), true);
            RegisterTypeIfMissing(typeof(ISingletonContainer), typeof(SingletonContainer), true);
            RegisterTypeIfMissing(typeof(IValueConverterLocator), typeof(ValueConverterLocator), true);
            RegisterTypeIfMissing(typeof(IProviderServiceFactoryLocator), typeof(ProviderServiceFactoryLocator), true);
            // These registrations pass false, so each resolve creates a new instance.
            RegisterTypeIfMissing(typeof(IUnitOfWork), typeof(CurrentUnitOfWork), false);
            RegisterTypeIfMissing(typeof(IApplicationConsole), typeof(ApplicationConsole), false);
            RegisterTypeIfMissing(typeof(IApplicationConsoleModel),
                typeof(ApplicationConsoleModel), false);
            // Register types for dependency injection.
            Container.RegisterType<ITriggerFactoryLocator, TriggerFactoryLocator>(
                new ContainerControlledLifetimeManager());
            // A ContainerControlledLifetimeManager keeps one instance per container. These
            // locators and services are therefore shared by every consumer.
            Container.RegisterType<ITransformFactoryLocator, TransformFactoryLocator>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<IMediator, Mediator>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<ILoggingService, Log4NetService>(
                new ContainerControlledLifetimeManager());
            // Register all components exported by the dlls of the program folder.
            RegisterComposition();
            // Resolve singletons required by the program.
            ResolveSingletons();
            // Register the default services.
            base.ConfigureContainer();
        }

        protected override ILoggerFacade CreateLogger()
        {
            // Prism uses the returned logger as the ILoggerFacade that App resolves through
            // ServiceLocator when reporting exceptions.
            return new ApplicationLogger();
        }

        protected override DependencyObject CreateShell()
        {
            // A failed load only requests shutdown. Execution continues, and the shell is still
            // resolved and shown below.
            if (OpenFileFromCommandLine(FilePath) == false)
            {
                System.Windows.Application.Current.Shutdown();
            }
            var shell = Container.Resolve<IApplicationConsole>();
            shell.ShowView();
            // The shell is returned to Prism as the application's main window content.
            return shell as DependencyObject;
        }
        #endregion

        #region Methods (3) 
        #region Private Methods (3) 

        // Register all types exported by the dlls of the program folder, usually plugins.
        private void RegisterComposition()
        {
            // Parts come from every assembly in the program folder, not the working folder.
            var catalog = new AggregateCatalog();
            // BaseDirectory is the folder of the executable. Every assembly found there
            // contributes exported parts to the catalog.
            catalog.Catalogs.Add(new DirectoryCatalog(System.AppDomain.CurrentDomain.BaseDirectory));
            var container = new CompositionContainer(catalog);
            // Each locator is resolved from Unity, and MEF fills its imports. Because the locators
            // are singletons, later resolves return these composed instances. This method must run
            // after the registrations above, or the resolves would fail or yield unshared objects.
            container.ComposeParts(Container.Resolve<IValueConverterLocator>());
            container.ComposeParts(Container.Resolve<ITriggerFactoryLocator>());
            container.ComposeParts(Container.Resolve<ITransformFactoryLocator>());
            container.ComposeParts(Container.Resolve<IProviderServiceFactoryLocator>());
        }

        // Resolve all types declared as singletons.
        private void ResolveSingletons()
        {
            // The results are discarded. These resolves only force the mediator and logging
            // service to be created during configuration rather than on first use.
            Container.Resolve<IMediator>();
            Container.Resolve<ILoggingService>();
        }

        // Opens the file given as program argument.
        private bool OpenFileFromCommandLine(string filePath)
        {
            var currentContext = Container.Resolve<ISingletonContainer>()
                .TryResolve<CurrentObjectContext>(false);
            // The && short-circuits, so Load is never called when the context cannot be resolved.
            // The result is true only if both steps succeed.
            return currentContext && new SolutionFileService().Load(filePath);
        }
        #endregion Private Methods 
        #endregion Methods 
    }
}
