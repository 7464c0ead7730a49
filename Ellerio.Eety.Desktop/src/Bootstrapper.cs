/*
 * Sets up the Prism Unity container, the module catalog, the logger, the region adapters and the
 * shell window for the desktop application. It then opens a file named on the command line, if
 * there is one. Prism's base Run calls the overrides here in its own sequence, and the shell is
 * shown from CreateShell. The command-line file is opened only after that whole sequence has
 * finished, so the application context can be resolved from the fully configured container.
 */
using System.Windows;
using System.IO;

using Inject.Modules.Infrastructure.Loggers;
using Inject.Modules.Infrastructure;

using Inject.Modules;

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;

using Framework.Modularity;
using Framework.Presentation;
using Ellerio.Eety.Desktop.Presentation;
using Framework.Caching;

namespace Ellerio.Eety.Desktop
{
  public class Bootstrapper : UnityBootstrapper
  {
    #region Data

    /// <summary>
    /// Kept from construction so that Run can read the command-line arguments after the base
    /// startup sequence.
    /// </summary>
    private readonly StartupEventArgs _Startup;
    #endregion Data

    #region Properties

    private StartupEventArgs Startup
    {
      get { return _Startup; }
    }
    #endregion Properties

    #region Ctors

    public Bootstrapper(StartupEventArgs e)
    {
      _Startup = e;
    }
    #endregion Ctors

    #region Methods

    private bool CanOpenFileFromCommandLine(StartupEventArgs e)
    {
      // Needs exactly one argument naming an existing file. "app.exe a.x" with a.x present opens
      // it; two arguments, or a path that does not exist, open nothing.
      return e.Args.Length == 1 && File.Exists(e.Args[0]);
    }

    private void OpenFileFromCommandLine(string filePath)
    {
      var app = Container.Resolve<ICurrentApplicationContext>();

      // The false argument selects loading rather than creating, the same flag the application
      // menu passes for Open.
      if (app != null)
        app.LoadCurrentFile(filePath, false); // Open
    }

    protected override IModuleCatalog CreateModuleCatalog()
    {
      var catalog = new ModuleCatalog();

      catalog
        .AddModule(typeof(Ellerio.Eety.Infrastructure.InfrastructureModule))
        .AddModule(typeof(HomeModule))
        .AddModule(typeof(RuntimeModule))
        .AddModule(typeof(ModelerModule))
        .AddModule(typeof(ExplorerModule))
        .AddModule(typeof(CompilerModule));

      return catalog;
    }

    protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
    {
      RegionAdapterMappings regionAdapterMappings = base.ConfigureRegionAdapterMappings();

      // AvalonDock adapters are registered only when the base returned a mapping table. The same
      // table object is returned either way.
      if (regionAdapterMappings != null)
      {
        // Setup AvalonDock RegionAdapter.
        AvalonDockUnityBootstrapper.ConfigureRegionAdapterMappings(this);
      }

      return regionAdapterMappings;
    }

    /// <summary>
    /// Configure Application Shared Library Services.
    /// </summary>
    protected override void ConfigureContainer()
    {
      // Application context.
      RegisterTypeIfMissing(typeof(ICurrentApplicationContext), typeof(CurrentApplicationContext), true);

      // Setup Shell Presentation model.
      RegisterTypeIfMissing(typeof(IRibbonApplicationMenuModel), typeof(CurrentApplicationMenuModel), false);
      // The third argument registers a singleton. The ribbon and the view locator, like the
      // application context, are shared by every resolve. The menu model, shell model, shell and
      // cache give a new instance each time.
      RegisterTypeIfMissing(typeof(IRibbonViewModel), typeof(CurrentRibbonViewModel), true);
      RegisterTypeIfMissing(typeof(IModuleViewLocator), typeof(ModuleViewLocator), true);
      RegisterTypeIfMissing(typeof(IApplicationShellModel), typeof(ApplicationShellModel), false);
      RegisterTypeIfMissing(typeof(IApplicationShell), typeof(ApplicationShell), false);

      // Cache.
      RegisterTypeIfMissing(typeof(ICacheAdapter), typeof(ApplicationCache), false);

      // Prism UnityBootstrapper.
      base.ConfigureContainer();
    }

    /// <summary>
    /// Create Applicaton Logger.
    /// </summary>
    protected override Microsoft.Practices.Prism.Logging.ILoggerFacade CreateLogger()
    {
      return new ApplicationLogger();
    }

    /// <summary>
    /// Initialize and show main application window.
    /// </summary>
    protected override DependencyObject CreateShell()
    {
      IApplicationShell appShell = Container.Resolve<IApplicationShell>();
      
      appShell.ShowView();

      // Prism shows this shell before it initializes the modules. The cast gives null if the shell
      // implementation is not a DependencyObject.
      return appShell as DependencyObject;
    }

    public override void Run(bool runWithDefaultConfiguration)
    {
      base.Run(runWithDefaultConfiguration);

      // Placed after base.Run so the modules are initialized and the shell is up before the file
      // loads.
      if (CanOpenFileFromCommandLine(Startup))
        OpenFileFromCommandLine(Startup.Args[0]);
    }
    #endregion Methods
  }
}
