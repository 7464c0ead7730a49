/*
 * Result of a validation: whether it passed, and a message.
 */
namespace Framework.Validation
{
    public interface IValidationState
    {
        bool Valid { get; }
        string Message { get; }
    }
}
