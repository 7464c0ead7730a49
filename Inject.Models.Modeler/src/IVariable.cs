namespace Inject.Models.Modeler
{
    /// <summary>
    /// A model element a formula can refer to.
    /// </summary>
    public interface IVariable : IModelElement
    {
    }
}
