using System;
using Framework.Integration;
using CommonServiceLocator;

namespace Inject.Runtime
{
    /// <summary>
    /// Represents the <see cref="ISolutionLocator"/> component that resolves the 
    /// <see cref="ISolution"/> implementation for component consumption.
    /// </summary>
    public sealed class SolutionLocator
    {
		/// <summary>
		/// Resolves the <see cref="Solution"/> instance from the current unit of work.
		/// </summary>
        /// <returns>Solution instance.</returns>
        public static Solution Resolve()
        {
            // The unit of work is disposed once the solution is read, so the returned instance
            // outlives it.
            using (var work = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<Solution>(work);

                // Single expects exactly one solution in the repository.
                return repository.Single();
            }
        }
	}
}
