/*
 * Builds a provider for the mapping's application by delegating to ProviderFactory. Application
 * must be set.
 */
using Framework;
using Framework.Application.Data;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
  public sealed class DataMappingProviderFactory
  {
    public static Provider Create(DataMapping mapping, Provider provider)
    {
      return ProviderFactory.Create(mapping.Application, provider);
    }
  }
}
