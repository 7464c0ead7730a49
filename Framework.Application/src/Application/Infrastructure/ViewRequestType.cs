/*
 * Lists the two view requests, Show (0) and Close (1).
 */
namespace Framework.Application.Infrastructure
{
    public enum ViewRequestType
    {
        Show = 0,
        Close = 1,
    }
}
