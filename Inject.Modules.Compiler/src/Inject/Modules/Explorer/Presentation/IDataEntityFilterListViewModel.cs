using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Explorer.Presentation
{
    /// <summary>
    /// Conditions of a data entity filter, with Add and Remove on its toolbar.
    /// </summary>
    public interface IDataEntityFilterListViewModel : IListViewModel<DataConditionExpression>
    {
        CommandItemCollection<object> Toolbar { get; }
    }
}
