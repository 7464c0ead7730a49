/*
 * Delegate that reads a member of type TMember from an entity of type TEntity.
 */
namespace Framework.Reflection.Accessors
{
    public delegate TMember GetAccessor<TEntity, TMember>(TEntity obj);
}
