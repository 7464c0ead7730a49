/*
 * Gives a DsvConnectionView for a new connection of a provider or for an existing connection. Each
 * argument is cast with as, so an object of another type arrives as null.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvConnectionViewFactory : IConnectionViewFactory
	{
		public IConnectionView Create(IProvider provider)
		{
			return new DsvConnectionView(provider as Provider);
		}

		public IConnectionView Create(IConnection connection)
		{
			return new DsvConnectionView(connection as Connection);
		}
	}
}
