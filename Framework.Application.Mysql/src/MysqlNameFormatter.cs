using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlNameFormatter : DbNameFormatter
    {
        /// <summary>
        /// MySQL quotes names with backticks: orderId becomes `orderId`.
        /// </summary>
        protected override string Format(string str)
        {
            return string.Format("`{0}`", str);
        }
    }
}
