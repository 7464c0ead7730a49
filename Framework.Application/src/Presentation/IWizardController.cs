/*
 * Drives a wizard: lists its pages and the current one, reports the page count and whether the
 * last page is shown, and offers back, forward and cancel commands.
 */
using System.Collections.Generic;
using System.Windows.Input;

using Framework.Application;

namespace Framework.Presentation
{
    public interface IWizardController
    {
        IEnumerable<IWizardPageItem> Pages { get; }
        IWizardPageItem CurrentPage { get; }

        bool IsOnLastPage { get; }
        int PageCount { get; }

        ICommand BackwardCommand { get; }
        ICommand ForwardCommand { get; }
        ICommand CancelCommand { get; }
    }
}
