using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos extendidos del enumerado <see cref="RowDelimiter"/>
    /// </summary>
    public static class RowDelimiterExtensions
    {
        #region Public Methods
        /// <summary>
        /// Implementa el método de extensión GetDelimiter
        /// </summary>
        /// <returns>Caracter de delimite del fin de línea</returns>
        public static string GetDelimiter(this RowDelimiter delimiter)
        {
            // DsvReader's ReadLine accepts all three endings, so any choice here reads back.
            switch (delimiter)
            {
                // CR and LF map to single characters; any other value yields "\r\n".
                case RowDelimiter.CR:
                    return ((char)13).ToString();

                case RowDelimiter.LF:
                    return ((char)10).ToString();

                default:
                    return "\r\n";
            }
        }
        #endregion
    }
}
