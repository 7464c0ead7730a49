// Stand-in for Rhino.Licensing (not served here): raised when the licence file is missing.
using System;

namespace Rhino.Licensing
{
    public class LicenseFileNotFoundException : Exception
    {
        public LicenseFileNotFoundException()
            : base("The licence file was not found.")
        {
        }
    }
}
