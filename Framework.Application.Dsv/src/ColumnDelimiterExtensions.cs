using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos extendidos del enumerado <see cref="ColumnDelimiter"/>
    /// </summary>
    public static class ColumnDelimiterExtensions
    {
        #region Public Methods
        /// <summary>
        /// Devuelve el caracter de delimitación
        /// </summary>
        /// <returns>Caracter de delimitación</returns>
        public static string GetDelimiter(this ColumnDelimiter delimiter)
        {
            switch (delimiter)
            {
                // Tab is returned as the tab character itself rather than through GetText.
                case ColumnDelimiter.Tab:
                    return ((char)9).ToString();

                // Other delimiters use the GetText result as is; DsvReader keeps only its first
                // character.
                default:
                    return delimiter.GetText();
            }
        }
        #endregion
    }
}
