using System;
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Integration
{
	/// <summary>
	/// Simple specification for input criteria
	/// </summary>
	public class Specification<T> : ISpecification<T> where T : class, new()
	{
		#region Fields

		private readonly Expression<Func<T, bool>> _EvalPredicate;

		#endregion

		#region Properties

		protected Expression<Func<T, bool>> EvalPredicate
		{
			get { return _EvalPredicate; }
		}

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Specification&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="predicate">The predicate.</param>
		public Specification(Expression<Func<T, bool>> predicate)
		{
			_EvalPredicate = predicate;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Implicit conversion from Specification to an Expression.
		/// </summary>
		/// <param name="s">The specification.</param>
		/// <returns></returns>
		public static implicit operator Expression<Func<T, bool>>(Specification<T> s)
		{
			// Lets a specification be passed wherever an expression predicate is expected, such as
			// Repository.Select. A null specification throws here.
			return s._EvalPredicate;
		}

		/// <summary>
		/// Evaluates whether entity meets the specification.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		public bool IsSatisfiedBy(T entity)
		{
			// Compiles the expression on every call, so each evaluation pays the compilation cost
			// again.
			return EvalPredicate.Compile().Invoke(entity);
		}

		#endregion
	}
}
