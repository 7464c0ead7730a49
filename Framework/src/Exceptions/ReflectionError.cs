/*
 * Lists the kinds of error a reflection operation can report.
 */
namespace Framework.Exceptions
{
    public enum ReflectionError
    {
        InvalidEntity,
        InvalidMemberInfo,
        InvalidEntityOperation,
        InvalidMemberOperation,
        MissingPropertyAccessor,
    }
}
