/*
 * Bindable view model for one end of a dimension axis, used as LowerBound and UpperBound of
 * IDimensionAxisViewModel; only IndexType and StartType can be set.
 */
namespace Inject.Models
{
    using System.ComponentModel;

    public interface IDimensionAxisBoundViewModel : INotifyPropertyChanged
    {
        bool IsAbsolute { get; }
        bool IsIndirect { get; }
        bool IsDynamic { get; }
        bool IsRelative { get; }

        IBoundAdapter Value { get; }

        IndexType IndexType { get; set; }

        StartType StartType { get; set; }

        object Minimum { get; }

        object Maximum { get; }

        object Actual { get; }
    }
}
