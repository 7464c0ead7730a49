namespace Inject.Runtime
{
	/// <summary>
	/// Represents the factory class to create an <see cref="ISolution"/> instance.
	/// </summary>
	public sealed class SolutionFactory
	{
        /// <summary>
        /// Creates a new <see cref="ISolution"/> instance.
        /// </summary>
        public static Solution Create()
        {
            // Returns a solution with only its default application set; call New to create the
            // manifest, model and theme.
            return new Solution();
        }
	}
}
