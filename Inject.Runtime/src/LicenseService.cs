/*
 * Declares a public service class with a parameterless ChangeLicense method that returns nothing.
 */
namespace Inject.Runtime
{
    public class LicenseService
    {
        public void ChangeLicense()
        {
        }
    }
}
