/*
 * Lists comparison operators: equality, inequality and two forms each of greater and less.
 */
namespace Framework.Exceptions
{
    public enum AssertOperator
    {
        Equality,
        Inequality,
        Greater, 
        GreaterThan,
        Less,
        LessThan,
    }
}
