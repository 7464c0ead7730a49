namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeNameFormatter : DbNameFormatter
    {
        /// <summary>
        /// Names are bracketed: order id becomes [order id].
        /// </summary>
        protected override string Format(string str)
        {
            return string.Format("[{0}]", str);
        }
    } // SqlServerCeNameFormatter
} // Framework.Application.SqlServerCe
