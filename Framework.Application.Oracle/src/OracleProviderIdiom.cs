/*
 * Oracle idiom; each read of NameFormatter returns a new OracleNameFormatter.
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleProviderIdiom : DbProviderIdiom
	{
		public override INameFormatter NameFormatter
		{
			get{ return new OracleNameFormatter(); }
		}
	}
}
