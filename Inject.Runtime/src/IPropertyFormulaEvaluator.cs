namespace Inject.Runtime
{
	/// <summary>
	/// Component specification to evaluate the formula expression of an <see cref="Inject.Models.Modeler.ModelProperty"/> instance.
	/// </summary>
	public interface IPropertyFormulaEvaluator
	{
		/// <summary>
		/// Evaluates property formula expressions; takes no input and returns no result.
		/// </summary>
		void Evaluate();
	}
}
