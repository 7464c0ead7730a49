namespace Inject.Runtime
{
	/// <summary>
	/// Marks the entity triggers that carry identity values to related rows.
	/// </summary>
	public interface IDataEntityIdentityOnTrigger
	{
	}
}
