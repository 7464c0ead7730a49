namespace Inject.Runtime
{
	/// <summary>
	/// Represents a proxy for the license implementation.
	/// </summary>
    public interface ILicenseProxy : ILicense
    {
        /// <summary>
        /// Reports whether the proxied licence currently passes validation.
        /// </summary>
        bool IsValid();
    }
}
