namespace Inject.Models.Designer
{
    /// <summary>
    /// Base of the parts a theme holds directly: the theme itself, its templates and style sheets.
    /// </summary>
    public abstract class ThemeComponent<T> : ComponentDescriptor<T> where T : IComponentDescriptor
    {
        protected ThemeComponent() { }
        protected ThemeComponent(ThemeComponent<T> original) : base(original) { }
    }
}
