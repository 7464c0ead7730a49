/*
 * Lists the module kinds that dispatch types are registered under.
 */
namespace Inject.Modules.Infrastructure.Integration
{
    public enum ModuleType
    {
        Compiler,
        Designer,
        Modeler,
    }
}
