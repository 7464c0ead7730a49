namespace Inject.Runtime
{
	/// <summary>
	/// Opens a solution file into the solution of the current unit of work, so the programs' views
	/// and runs see its application, model and theme.
	/// </summary>
	public class SolutionFileService
	{
		public bool Load(string source)
		{
			SolutionLocator.Resolve().Open(source);
			return true;
		}
	}
}
