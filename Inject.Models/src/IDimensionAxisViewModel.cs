/*
 * Bindable view model for a dimension axis: a template with lower and upper bound view models, a
 * display range, a settable DisplayLength and named display formats.
 */
namespace Inject.Models
{
    using System.Collections.Generic;
    using System.ComponentModel;
    
    public interface IDimensionAxisViewModel : IDimensionTemplate, INotifyPropertyChanged
    {
        IDimensionAxisBoundViewModel LowerBound { get; }

        IDimensionAxisBoundViewModel UpperBound { get; }

        int DisplayMinimum { get; }

        int DisplayMaximum { get; }

        int DisplayLength { get; set; }

        IEnumerable<KeyValuePair<string, string>> DisplayFormats { get; }
    }
}
