namespace Framework.Application.Data
{
    /// <summary>
    /// Line ending of the rows of a text file.
    /// </summary>
    public enum RowDelimiter
    {
        CRLF,
        CR,
        LF
    }
}
