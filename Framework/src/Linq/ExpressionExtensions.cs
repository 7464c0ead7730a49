using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Linq
{
	public static class ExpressionExtensions 
	{
		public static IQueryable<TSource> Between<TSource, TKey>(this IQueryable<TSource> source, Expression<System.Func<TSource, TKey>> keySelector, TKey low, TKey high) where TKey : System.IComparable<TKey>
		{
			// The selector is invoked on its own parameters, and the new lambda reuses
			// keySelector.Parameters, so the bound checks read the same parameter the selector
			// does.
			Expression key = Expression.Invoke(keySelector, keySelector.Parameters.ToArray());

			// Both bounds are inclusive: low 5 and high 10 keep keys 5 through 10.
			Expression lowerBound, upperBound;
			try
			{
				lowerBound = Expression.GreaterThanOrEqual(key, Expression.Constant(low));
				upperBound = Expression.LessThanOrEqual(key, Expression.Constant(high));
			}
			catch (System.InvalidOperationException)
			{
				// Key types without comparison operators are compared through CompareTo.
				var compareTo = typeof(TKey).GetMethod("CompareTo", new[] { typeof(TKey) }) ?? typeof(System.IComparable<TKey>).GetMethod("CompareTo");
				lowerBound = Expression.GreaterThanOrEqual(Expression.Call(key, compareTo, Expression.Constant(low, typeof(TKey))), Expression.Constant(0));
				upperBound = Expression.LessThanOrEqual(Expression.Call(key, compareTo, Expression.Constant(high, typeof(TKey))), Expression.Constant(0));
			}
			// AndAlso short-circuits, so the upper check runs only when the lower one passes.
			Expression and = Expression.AndAlso(lowerBound, upperBound);

			Expression<System.Func<TSource, bool>> lambda = Expression.Lambda<System.Func<TSource, bool>>(and, keySelector.Parameters);

			return source.Where(lambda);
		}
	}

	/// <summary>
	/// Enables the efficient, dynamic composition of query predicates.
	/// </summary>
	public static class PredicateBuilder
	{
		/// <summary>
		/// Creates a predicate that evaluates to true.
		/// </summary>
		public static Expression<System.Func<T, bool>> True<T>() { return f => true; }

		/// <summary>
		/// Creates a predicate that evaluates to false.
		/// </summary>
		public static Expression<System.Func<T, bool>> False<T>() { return f => false; }

		/// <summary>
		/// Creates a predicate expression that represents a logical OR between the provided predicates.
		/// </summary>
		public static Expression<System.Func<T, bool>> Or<T>(this Expression<System.Func<T, bool>> expr1, Expression<System.Func<T, bool>> expr2)
		{
			// expr2 is invoked with expr1's parameters, so both operands use one lambda parameter
			// even when the two predicates name it differently.
			var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());

			// OrElse short-circuits: expr2 runs only when expr1 is false.
			return Expression.Lambda<System.Func<T, bool>>(Expression.OrElse(expr1.Body, invokedExpr), expr1.Parameters);
		}

		/// <summary>
		/// Creates a predicate expression that represents a logical AND between the provided predicates.
		/// </summary>
		public static Expression<System.Func<T, bool>> And<T>(this Expression<System.Func<T, bool>> expr1,
														  Expression<System.Func<T, bool>> expr2)
		{
			// As in Or, expr2 gets expr1's parameters so the combined lambda has a single
			// parameter.
			var invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());

			return Expression.Lambda<System.Func<T, bool>>(Expression.AndAlso(expr1.Body, invokedExpr), expr1.Parameters);
		}
	}
}
