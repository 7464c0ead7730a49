using Framework.Application.Data;

namespace Inject.Runtime
{
	/// <summary>
	/// An <see cref="IAggregateOperation"/> is responsible to combine the created item into a result.
	/// </summary>
	public interface IAggregateOperation
	{
		/// <summary>
		/// Assigns item to the destination.
		/// </summary>
		/// <param name="item">Item to assign.</param>
		void Next(IItem item);

		/// <summary>
		/// Optional return item.
		/// </summary>
		/// <param name="item">Item to return.</param>
		void Result(IItem item);
	}
}
