using System;
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public class SqliteProviderAvailable : IProviderAvailable {
		/// <summary>
		/// Available when a factory is registered under the provider's invariant; any failure
		/// reports unavailable.
		/// </summary>
		public Boolean IsAvailable(IProvider provider) {
			try {
				return DbProviderFactoryLocator.Instance.Resolve(provider.Invariant) != null;
			}
			catch {
				return false;
			}
		}
	}
}
