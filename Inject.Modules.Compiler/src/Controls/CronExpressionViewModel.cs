using Framework.Presentation;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Base for the schedule pages. Each page edits the Scheduling string of the adapter it is
    /// given.
    /// </summary>
    public abstract class CronExpressionViewModel : ViewModel
    {
        readonly ICronExpressionAdapter _Expression;
        protected ICronExpressionAdapter Expression
        {
            get { return _Expression; }
        }

        protected CronExpressionViewModel(ICronExpressionAdapter expression)
        {
            _Expression = expression;
        }

        /// <summary>
        /// Reloads the page from the current Scheduling value. Subclasses call this at the end of
        /// their own constructor, after their fields are set up. Parse sets backing fields, so
        /// every property is raised afterwards for the page's view.
        /// </summary>
        public void Reset()
        {
            Parse(Expression.Scheduling);
            RaisePropertyChanged(string.Empty);
        }

        protected abstract void Parse(string expression);
    }
}
