/*
 * Distinguishes a copy request (0) from a paste request (1).
 */
namespace Framework.Application.Infrastructure
{
    public enum ItemRequestType
    {
        Copy  = 0, 
        Paste = 1,
    }
}
