using Framework.Application;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Providers;

namespace Inject.Runtime
{
	/// <summary>
	/// Before a source starts, keeps showing the provider's connection dialog while the source is
	/// unavailable; the editor shows it on the application's UI thread.
	/// </summary>
	public class ConnectionTrigger : Trigger<DataSource>
	{
		int Maxtries { get; set; }

		public ConnectionTrigger(string label, int priority, DataSource source, int maxtries)
			: base(source, TriggerTask.SourceStart, TriggerEvent.BeforeAction, label, priority)
		{
			Maxtries = maxtries;
		}

		protected override void Action(DataSource source, object sender, object arg)
		{
			// The loop runs while the count is zero or more, so maxtries 2 allows up to 3 dialogs.
			// The count lives on the instance and is not restored afterwards.
			while (Maxtries >= 0 && !source.IsAvailable())
			{
				Maxtries -= 1;
				Connection connection = source.Connection;
				ConnectionEditor.Edit(connection);
			}
		}
		protected override bool CanInvoke(DataSource source, object sender, object arg)
		{
			Connection connection = source.Connection;
			// Never runs without a connection or when the provider's application is in autorun,
			// where no dialog may be shown.
			return connection != null && !connection.Provider.Application.Autorun;
		}
	}
}
