/*
 * Steps through wizard pages over one shared payload, keeping a current page index and exposing
 * backward, forward and cancel commands. Moving to a page hands the payload to that page's context
 * and makes the context the content's data context; only then does the index change, updating the
 * old and new pages' current, enabled and completed flags. Forward first asks the current context
 * whether it may leave; on the last page it lets an IWizardLastPageViewModel context finish, then
 * publishes a window closing event with true, while cancel publishes false. GotoFirstPage enters
 * the first page.
 */
using Framework.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;
using System.Windows.Input;

namespace Framework.Presentation
{
    public abstract class WizardController<TPayload> : DynamicObjectViewModel<TPayload>, IWizardController where TPayload : class
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly IWizardPageItemCollection _Pages;
        /// <summary>
        /// Starts at 0, so CurrentPage gives the first page before any navigation.
        /// </summary>
        private int _CurrentPageIndex;
        private readonly DelegateCommand<object> _BackwardCommand;
        private readonly DelegateCommand<object> _ForwardCommand;
        private readonly DelegateCommand<object> _CancelCommand;

        protected WizardController(IEventAggregator eventAggregator, IWizardPageItemCollection pages, TPayload payload)
            : base(payload)
        {
            _BackwardCommand = new DelegateCommand<object>(OnGoBackward, CanGoBackward);
            _ForwardCommand = new DelegateCommand<object>(OnGoForward, CanGoForward);
            _CancelCommand = new DelegateCommand<object>(OnCancel, CanCancel);
            _EventAggregator = eventAggregator;
            _Pages = pages;
        }

        protected IEventAggregator EventAggregator
        {
            get { return _EventAggregator; }
        }

        public IEnumerable<IWizardPageItem> Pages
        {
            get { return _Pages; }
        }

        public IWizardPageItem CurrentPage
        {
            get { return _Pages[_CurrentPageIndex]; }
        }

        /// <summary>
        /// With 3 pages this is true only at index 2.
        /// </summary>
        public bool IsOnLastPage { get { return _CurrentPageIndex == (this.PageCount - 1); } }

        public int PageCount
        {
            get { return _Pages.Count; }
        }

        protected int CurrentPageIndex
        {
            get { return _CurrentPageIndex; }
            set
            {
                // Only the old index is range-checked. Leaving a page disables it and marks it
                // completed only on a forward move, so going from page 2 back to 1 leaves page 2
                // not completed.
                if (value != _CurrentPageIndex && 0 <= _CurrentPageIndex && _CurrentPageIndex < PageCount)
                {
                    _Pages[_CurrentPageIndex].Enabled = false;
                    _Pages[_CurrentPageIndex].IsCurrent = false;
                    _Pages[_CurrentPageIndex].Completed = value > _CurrentPageIndex;
                    _CurrentPageIndex = value;
                    _Pages[_CurrentPageIndex].IsCurrent = true;
                    _Pages[_CurrentPageIndex].Enabled = true;

                    RaisePropertyChanged(() => CurrentPageIndex);
                    RaisePropertyChanged(() => CurrentPage);
                    RaisePropertyChanged(() => IsOnLastPage);
                }
            }
        }

        public ICommand BackwardCommand
        {
            get
            {
                return _BackwardCommand;
            }
        }

        public ICommand ForwardCommand
        {
            get
            {
                return _ForwardCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _CancelCommand;
            }
        }

        protected virtual void GotoFirstPage()
        {
            NavigateTo(0);
            // NavigateTo does nothing when the index is unchanged, so on first entry the page is
            // marked current and enabled here.
            CurrentPage.IsCurrent = true;
            CurrentPage.Enabled = true;
        }

        private void NavigateTo(int index)
        {
            // A page that is not a WizardPageItem, or that OnNavigateTo declines, keeps the wizard
            // where it is; the commands are re-queried only after a move.
            if (_Pages[index] is WizardPageItem page && this.OnNavigateTo(page))
            {
                this.CurrentPageIndex = index;
                _BackwardCommand.RaiseCanExecuteChanged();
                _ForwardCommand.RaiseCanExecuteChanged();
            }
        }

        protected virtual bool OnNavigateTo(WizardPageItem page)
        {
            // Needs a FrameworkElement as content and a context; the context gets the payload
            // before it becomes the data context.
            if (page.Content is System.Windows.FrameworkElement element && page.Context != null)
            {
                page.Context.OnNavigateTo(Item);
                lock (element)
                {
                    element.DataContext = page.Context;
                }
                return true;
            }
            return false;
        }

        private bool CanNavigateForward()
        {
            var page = _Pages[CurrentPageIndex] as WizardPageItem;
            // A page without a context, or whose context refuses, blocks forward.
            return page.Context?.CanNavigateFrom(Item) == true;
        }

        private void OnGoForward(object var)
        {
            if (CanNavigateForward())
            {
                if (IsOnLastPage)
                    OnClose();
                else
                    NavigateTo(CurrentPageIndex + 1);
            }
        }

        protected virtual bool CanGoForward(object var)
        {
            // True for every valid index, so forward stays enabled on the last page, where
            // OnGoForward closes instead of moving.
            return (CurrentPageIndex < this.PageCount);
        }

        private void OnGoBackward(object var)
        {
            NavigateTo(CurrentPageIndex - 1);
        }

        protected virtual bool CanGoBackward(object var)
        {
            // Disabled on the first page, at index 0.
            return 0 < CurrentPageIndex;
        }

        private void OnCancel(object var)
        {
            EventAggregator.GetEvent<WindowClosingEvent>().Publish(false);
        }

        protected virtual bool CanCancel(object var)
        {
            return true;
        }

        private void OnClose()
        {
            var page = _Pages[CurrentPageIndex] as WizardPageItem;
            // The closing event is published whether or not the last page's context implements
            // IWizardLastPageViewModel.
            if (page.Context is IWizardLastPageViewModel wizardViewModel)
                wizardViewModel.OnClose(Item);

            EventAggregator.GetEvent<WindowClosingEvent>().Publish(true);
        }
    }
}
