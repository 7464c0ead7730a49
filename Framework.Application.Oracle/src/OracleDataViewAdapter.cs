/*
 * Oracle data view adapter that builds paged SELECT statements with ROWNUM.
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public sealed class OracleDataViewAdapter : DbDataViewAdapter
	{
		public OracleDataViewAdapter(IDataEntity entity) 
			: base(entity, new ODPConnectionStringBuilder(), new OracleNameFormatter())
		{

		}

		protected override string GetSelectQuery(IDataEntity entity, int start, int limit)
		{
			// A start of 1 takes the first limit rows with no ordering. Any other start orders by
			// the entity's first property and keeps the rows whose RNUM is above start.
			if(start == 1)
			{
				return string.Format("SELECT * FROM {0} WHERE ROWNUM <={1}", Formatter.Format(entity), limit);
			}
			else
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.AppendLine("SELECT * FROM (");
				buffer.AppendLine("SELECT \"_sd_\".*, ROWNUM RNUM FROM (");
				buffer.Append(string.Format("SELECT * FROM {0} ORDER BY {1}", Formatter.Format(entity), Formatter.Format(entity.GetProperties()[0])));
				buffer.AppendLine(") \"_sd_\"");
				// Example: start 20 and limit 10 keep ROWNUM up to 30, then RNUM above 20, giving
				// rows 21 to 30.
				buffer.AppendFormat("WHERE ROWNUM <= {0} + {1}) \"_sd2_\" ", start, limit);
				buffer.AppendFormat("WHERE \"_sd2_\".RNUM > {0}", start);
				return buffer.ToString();
			}
		}
	}
}
