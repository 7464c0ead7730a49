/*
 * Delegate that writes a TMember value onto a TEntity instance.
 */
namespace Framework.Reflection.Accessors
{
    public delegate void SetAccessor<TEntity, TMember>(TEntity obj, TMember value);
}
