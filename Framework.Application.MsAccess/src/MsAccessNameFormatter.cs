using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessNameFormatter : DbNameFormatter
    {
        #region Protected Methods

        /// <summary>
        /// Names are bracketed: order id becomes [order id].
        /// </summary>
        protected override string Format(string str)
        {
            return string.Format("[{0}]", str);
        }

        #endregion
    }
}
