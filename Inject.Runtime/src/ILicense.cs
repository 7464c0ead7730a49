/*
 * Declares read-only license information, with the license type taken from the Rhino.Licensing
 * library.
 */
using System;
using System.Collections.Generic;
using Rhino.Licensing;

namespace Inject.Runtime
{
    /// <summary>
    /// Represents an ILicense instance
    /// </summary>
    public interface ILicense
    {
        Guid ID { get; }

        String OwnerName { get; }

        LicenseType LicenseType { get; }

        /// <summary>
        /// Nullable, so a license may carry no expiration date.
        /// </summary>
        DateTime? ExpirationDate { get; }

		IDictionary<string, string> Attributes { get; } 
    }
}
