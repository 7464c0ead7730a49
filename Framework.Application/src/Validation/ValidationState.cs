/*
 * Validation result whose pass flag and message are set only in the constructor and exposed
 * through getters.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Framework.Validation
{
    public class ValidationState : IValidationState
    {
        private bool _Valid;
        public bool Valid
        {
            get { return _Valid; }
        }

        private string _Message;
        public string Message
        {
            get { return _Message; }
        }
    
        public ValidationState(bool valid, string message)
        {
            _Valid = valid;
            _Message = message;
        }

        /// <summary>
        /// This overload sets Message to string.Empty rather than null.
        /// </summary>
        public ValidationState(bool valid) : this(valid, string.Empty) {}
    }
}
