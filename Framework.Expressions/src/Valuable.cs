using System;

namespace Framework.Expressions
{
    /// <summary>
    /// Pairs a value source with a target variable for formula evaluation. The variable can be
    /// given directly or produced by a delegate on first use, and ValueImpl handles the value
    /// source the same way. Updated and Visited are plain flags that derived Evaluate methods read
    /// and set to avoid repeated work and to detect cycles.
    /// </summary>
    public abstract class Valuable<TValue, TResult> : ValueImpl<TValue, TResult>, IValuable
        where TValue : IValue<TResult>
    {
        private readonly Func<IVariable<TResult>> _VariableDelegate;
        private IVariable<TResult> _Variable;

        protected IVariable<TResult> Variable
        {
            get
            {
                if (_Variable == null)
                {
                    // Resolved once on first read; when a variable was given directly, the
                    // delegate is never called.
                    _Variable = _VariableDelegate();
                }
                return _Variable;
            }
        }

        public bool Updated { get; set; }

        public bool Visited { get; set; }

        protected Valuable(Func<IVariable<TResult>> variableDelegate, Func<TValue> valueDelegate)
            : base(valueDelegate)
        {
            _VariableDelegate = variableDelegate;
        }

        protected Valuable(Func<IVariable<TResult>> variableDelegate, TValue value)
            : base(value)
        {
            _VariableDelegate = variableDelegate;
        }

        protected Valuable(IVariable<TResult> variable, Func<TValue> valueDelegate)
            : base(valueDelegate)
        {
            _Variable = variable;
        }

        protected Valuable(IVariable<TResult> variable, TValue value)
            : base(value)
        {
            _Variable = variable;
        }

        public abstract void Evaluate();
    }
}
