namespace Inject.Models
{
    //----------------------------------------------------------------------
    /// <summary>
    /// Represents custom attribute which can be used to declare meaning of values. These values are represented by property,
    /// field, method parameter or return value.
    /// </summary>
    //----------------------------------------------------------------------
    [System.AttributeUsage( System.AttributeTargets.Field | System.AttributeTargets.Property | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue )]
    public class StereotypeAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the StereotypeAttribute class.
        /// </summary>
        //----------------------------------------------------------------------        
        public StereotypeAttribute()
        {
        }
    }
}
