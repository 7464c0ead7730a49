namespace Inject.Models.Modeler
{
    /// <summary>
    /// Base for model elements typed by their own concrete type; adds nothing beyond the base
    /// element.
    /// </summary>
    public abstract class ModelElement<T> : Element<T>, IModelElement<T> where T : IModelElement
    {
        protected ModelElement()
        {

        }

        protected ModelElement(ModelElement<T> original) : base(original)
        {

        }
    }
}
