/*
 * Lists the file operations a request can ask for, numbered from zero.
 */
namespace Framework.Application.Infrastructure
{
    public enum FileRequestType
    {
        New    = 0, 
        Open   = 1, 
        Save   = 2, 
        SaveAs = 3, 
        Print  = 4, 
        Send   = 5,
    }
}
