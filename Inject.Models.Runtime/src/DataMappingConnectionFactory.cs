/*
 * Builds a connection for the application that owns the mapping, passing the provider and
 * connection through to ConnectionFactory. Application must be set.
 */
using Framework;
using Framework.Application.Data;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
  public sealed class DataMappingConnectionFactory
  {
    public static Connection Create(DataMapping mapping, IProvider provider, IConnection connection)
    {
      return ConnectionFactory.Create(mapping.Application, provider, connection);
    }
  }
}
