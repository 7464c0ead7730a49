namespace Inject.Runtime
{
	/// <summary>
	/// The console program's window, which runs the workflows of the solution it has loaded.
	/// </summary>
	public interface IApplicationConsole : Framework.Presentation.IShellView
	{
	}
}
