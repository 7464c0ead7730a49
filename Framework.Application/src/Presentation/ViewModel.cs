/*
 * Base view model that joins ObservableObject with IDisposable and IViewModel, declaring only a
 * parameterless constructor.
 */
using System;
using System.Linq.Expressions;
using System.Resources;

using Framework;

namespace Framework.Presentation
{
    using ResourceStrings = Properties.Resources;
    
    public class ViewModel : ObservableObject, IDisposable, IViewModel
    {
        public ViewModel() {}
    }
}
