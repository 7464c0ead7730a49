using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLNameFormatter : DbNameFormatter
    {
        /// <summary>
        /// Names are double-quoted, so their case is kept: orderId becomes "orderId".
        /// </summary>
        protected override string Format(string str)
        {
            return string.Format("\"{0}\"", str);
        }
    }
}
