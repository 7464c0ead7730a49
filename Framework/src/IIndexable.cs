namespace Framework
{
    public interface IIndexable<T, I>
    {
        T this[I index]	{ get; set; }
    }
}
