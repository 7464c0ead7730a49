// Stand-in for Rhino.Licensing (not served here): the only licence kind this stand-in knows.
namespace Rhino.Licensing
{
    public enum LicenseType
    {
        None
    }
}
