using Framework.Reflection;

namespace Framework.Application.Data
{
    /// <summary>
    /// Provides a common implementation of <seealso cref="IDbAuthentification"/> for providers.
    /// </summary>
    public class DbAuthentification : IDbAuthentification
    {
        /// <see cref="IDbAuthentification.Name"/>
        //------------------ <impl:IDbAuthenfication> -----------------/
        public string Name
        {
            // Plain settable values with no validation; either may stay at its default.
            get; set;
        }
        /// <see cref="IDbAuthentification.Integrated"/>
        public bool Integrated
        {
            get; set; 
        }
        //------------------ </impl:IDbAuthenfication> -----------------/
    }
}
