/*
 * Base for labelled, prioritized actions bound to one target object. Invoke asks the overridable
 * CanInvoke check, writes a notice log, then runs the subclass's Action. Any exception is logged
 * as an error against the target and rethrown.
 */
using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    public abstract class Delegate<TTarget> : IDelegate, ILoggable where TTarget : class
    {
        #region Declarations

        private readonly int _Priority;
        private readonly string _Label;
        private readonly TTarget _Target;

        public int Priority
        {
            get { return _Priority; }
        }

        public string Label
        {
            get { return _Label; }
        }

        protected TTarget Target
        {
            get { return _Target; }
        }

        #endregion
        #region Connectivity

        protected Delegate(TTarget target, string label, int priority)
        {
            _Label = label;
            _Target = target;
            _Priority = priority;
        }

        #endregion
        #region Methods

        public virtual bool Singleton
        {
            get { return true; }
        }

        protected virtual bool CanInvoke(TTarget target, object sender, object arg)
        {
            return true;
        }

        protected abstract void Action(TTarget target, object sender, object arg);

        #endregion
        #region Logging

        protected virtual void Log()
        {
            this.Notice(Target, ToString());
        }

        #endregion
        #region IDelegate Members

        public void Invoke(object sender, object arg)
        {
            try
            {
                // The public CanInvoke forwards to the protected target-aware overload, so
                // overriding that overload changes both Invoke and outside checks.
                if (CanInvoke(sender, arg))
                {
                    // The notice is written before Action runs, so it appears even when the action
                    // then throws.
                    Log();
                    Action(Target, sender, arg);
                }
            }
            catch (System.Exception e)
            {
                this.Error(e, Target, ToString());
                // A bare throw keeps the original stack trace after the error has been logged.
                throw;
            }
        }

        public bool CanInvoke(object sender, object arg)
        {
            return CanInvoke(Target, sender, arg);
        }

        #endregion
    }
}
