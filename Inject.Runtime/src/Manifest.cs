namespace Inject.Runtime
{
	/// <summary>
	/// Describes a solution package; stored as its own entry of the solution file.
	/// </summary>
	public class Manifest
	{
		public string Name { get; set; }
	}
}
