using Framework.Application.Data;
using Framework.Presentation;

namespace Inject.Providers
{
	/// <summary>
	/// The view model contract for managing a DbConnection.
	/// </summary>
	public interface IDbConnectionViewModel : IConnectionViewModel
	{
		ReadOnlyCollectionViewModel<DbAuthentification> Authentifications { get; }

		/// <summary>
		/// True only when the connection does not use integrated security.
		/// </summary>
		bool EnableAuthentificationPane { get; }
	}
}
