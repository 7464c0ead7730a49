namespace Inject.Runtime
{
	/// <summary>
	/// Opens a solution file into the solution of the current unit of work, so the programs' views
	/// and runs see its application, model and theme. A file it can't read (not a zip, or not a
	/// solution's entries) is not opened: the programs shut down or show nothing.
	/// </summary>
	public class SolutionFileService
	{
		public bool Load(string source)
		{
			var solution = SolutionLocator.Resolve();
			try
			{
				solution.Open(source);
			}
			catch (System.Exception)
			{
				return false;
			}
			return true;
		}
	}
}
