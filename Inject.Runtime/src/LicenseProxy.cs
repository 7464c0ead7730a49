/*
 * Exposes the installed license through ILicense, loading it lazily on the first property read or
 * IsValid call. Loading reads a public key file and a license file under the common application
 * data folder and validates the license with Rhino.Licensing. The validator's details are then
 * copied into a License. Any failure becomes a license of type None, so callers see IsValid return
 * false instead of an exception.
 */
using System;
using System.Collections.Generic;

using System.IO;

using Rhino.Licensing;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    public class LicenseProxy : ILicenseProxy, ILicense
    {
        private readonly Lazy<License> _License;

        private License License
        {
            get
            {
                return _License.Value;
            }
        }

        public Guid ID
        {
            get { return License.ID; }
        }

        public string OwnerName
        {
            get { return License.OwnerName; }
        }

        public LicenseType LicenseType
        {
            get { return License.LicenseType; }
        }

        public DateTime? ExpirationDate
        {
            get { return License.ExpirationDate; }
        }

        public IDictionary<string, string> Attributes
        {
            get { return License.Attributes; }
        }

        public LicenseProxy()
        {
            // With the default Lazy mode GetLicense runs once even under concurrent first reads,
            // and its result, valid or not, is kept for the proxy's lifetime.
            _License = new Lazy<License>(() => GetLicense());
        }

        private License GetLicense()
        {
            try
            {
                var publicKey =
                    File.ReadAllText(
                        Path.Combine(
                             Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                             Resources.PublicKeyFilePath));
                        
                var validator =
                    new ApplicationLicenseValidator(
                        publicKey,
                        Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            Resources.LicenseFilePath)
                        );

                // AssertValidLicense throws when validation fails, and the catch below turns that,
                // like any file read error, into a None license.
                validator.AssertValidLicense();
                return
                    new License()
                    {
                        ID = validator.UserId,
                        OwnerName = validator.Name,
                        LicenseType = validator.LicenseType,
                        ExpirationDate = validator.ExpirationDate,
                        Attributes = validator.LicenseAttributes
                    };
            }
            catch 
            {
                // Only LicenseType is set, so ID stays Guid.Empty and the other properties stay
                // null.
                return
                    new License()
                    {
                        LicenseType = LicenseType.None
                    };                
            }
        }

        public bool IsValid()
        {
            return License.LicenseType != LicenseType.None;
        }

    }
}
