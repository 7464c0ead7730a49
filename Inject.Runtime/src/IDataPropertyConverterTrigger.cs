namespace Inject.Runtime
{
	/// <summary>
	/// Marks the property triggers that convert a value in place.
	/// </summary>
	public interface IDataPropertyConverterTrigger
	{
	}
}
