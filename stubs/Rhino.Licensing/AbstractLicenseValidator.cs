// Stand-in for Rhino.Licensing (not served here): a licence server that always refuses.
// No licence is ever valid, LicenseType is always None, and no key or licence file is made.
using System;
using System.Collections.Generic;

namespace Rhino.Licensing
{
    public abstract class AbstractLicenseValidator
    {
        private readonly Dictionary<string, string> _Attributes = new Dictionary<string, string>();

        protected AbstractLicenseValidator(string publicKey, bool option)
        {
        }

        protected abstract string License { get; set; }

        public Guid UserId
        {
            get { return Guid.Empty; }
        }

        public string Name
        {
            get { return null; }
        }

        public LicenseType LicenseType
        {
            get { return LicenseType.None; }
        }

        public DateTime? ExpirationDate
        {
            get { return null; }
        }

        public IDictionary<string, string> LicenseAttributes
        {
            get { return _Attributes; }
        }

        public virtual void AssertValidLicense()
        {
            throw new InvalidOperationException("No licence server here: every licence is refused.");
        }

        public virtual void RemoveExistingLicense()
        {
        }
    }
}
