using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerNameFormatter : DbNameFormatter
    {
        /// <summary>
        /// Names are bracketed: order id becomes [order id], and dbo.Orders [dbo].[Orders].
        /// </summary>
        protected override string Format(string str)
        {
            return string.Format("[{0}]", str);
        }
    }
}
