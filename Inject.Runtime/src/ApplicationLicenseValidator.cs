/*
 * Validates a license kept in a file at a fixed path, building on the Rhino.Licensing validator,
 * and lets callers overwrite or delete that file.
 */
using System.IO;
using Rhino.Licensing;

namespace Inject.Runtime
{
    internal class ApplicationLicenseValidator : AbstractLicenseValidator
    {
        private readonly string _LicensePath;

        public ApplicationLicenseValidator(string publicKey, string licensePath)
            : base(publicKey, false)
        {
            _LicensePath = licensePath;
        }

        private string LicensePath
        {
            get { return _LicensePath; }
        }

        protected override string License { get; set; }

        public void ModifyExistingLicense(string license)
        {
            // Replaces the whole file contents, and creates the file if it does not exist.
            File.WriteAllText(LicensePath, license);
        }

        public override void AssertValidLicense()
        {
            // A missing file is reported with its own exception before the base class runs any
            // check.
            if (!File.Exists(LicensePath))
            {
                throw new LicenseFileNotFoundException();
            }

            base.AssertValidLicense();
        }

        public override void RemoveExistingLicense()
        {
            File.Delete(LicensePath);
        }
    }
}
