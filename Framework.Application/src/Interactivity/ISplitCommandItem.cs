namespace Framework.Interactivity
{
    /// <summary>
    /// A command item shown as a split button over its children.
    /// </summary>
    public interface ISplitCommandItem<T> : ICommandItem<T>
    {
    }
}
