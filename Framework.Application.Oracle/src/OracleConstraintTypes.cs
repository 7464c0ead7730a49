namespace Framework.Application.Oracle
{
    /// <summary>
    /// See section 4 in.
    /// </summary>
    /// <see cref="http://www.1keydata.com/sql/sql-drop-constraint.html"/>
    public enum OracleConstraintTypes
    {
        /// <summary>
        /// Members take their integer values from declaration order, so inserting or reordering
        /// members changes those values.
        /// </summary>
        Primary,
        Unique,
        Check,
        NotNull,
        ForeignKey
    }
}
