/*
 * Plain settable record of a license's details, implementing ILicense from Rhino.Licensing;
 * ExpirationDate is nullable.
 */
using System;
using System.Collections.Generic;
using Rhino.Licensing;

namespace Inject.Runtime
{
    public class License : ILicense
    {
        public virtual Guid ID { get; set; }

        public virtual string OwnerName { get; set; }

        public virtual LicenseType LicenseType { get; set; }

        public virtual DateTime? ExpirationDate { get; set; }

        public System.Collections.Generic.IDictionary<string, string> Attributes { get; set; }
    }
}
