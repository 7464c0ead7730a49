/*
 * Start points named like the attribute values Current, Default, First and Last.
 */
namespace Inject.Models
{
    public enum StartType
    {
        Current,
        
        Default,
        
        First,
        
        Last
    }
}
