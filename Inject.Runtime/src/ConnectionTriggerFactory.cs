/*
 * Registers, through MEF export metadata, a factory that builds ConnectionTrigger instances for
 * data sources, set to run before the source-start action. It accepts every source mapping, reads
 * the MaxTries argument from the mapping trigger as an int, and passes that count to the new
 * trigger. It also reports itself as blocking.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	[Export(typeof(ITriggerFactory))]
	[ExportMetadata("Id", "260B96D8-0898-45AF-BEBA-E087C117361C")]
	[ExportMetadata("Name", "Connection Trigger")]
	[ExportMetadata("Type", TriggerType.Source)]
	[ExportMetadata("Target", typeof(ConnectionTrigger))]
	public class ConnectionTriggerFactory : TriggerFactory<ConnectionTrigger, DataSource, DataSourceMapping>
	{
		/// <summary>
		/// Argument key listed in the base constructor and read back by this same key in Create.
		/// </summary>
		public const string MaxTries = "MaxTries";

		public ConnectionTriggerFactory() :
			base(Resources.ConnectionTrigger, "/Inject.Runtime;component/Assets/Images/trigger-connection.png", 0, new string[] { MaxTries }, null, TriggerTask.SourceStart, TriggerEvent.BeforeAction)
		{
		}

		public override bool Accept(DataSourceMapping mapping, bool isAuto)
		{
			return true;
		}

		public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping)
		{
			return new ConnectionTrigger(Name, trigger.Priority, source, trigger.GetArgument<int>(MaxTries));
		}

		public override bool IsBlocking
		{
			get
			{
				return true;
			}
		}
	}
}
