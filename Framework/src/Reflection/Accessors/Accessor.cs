namespace Framework.Reflection.Accessors
{
    /// <summary>
    /// Untyped access through a typed getter and setter; either may be null.
    /// </summary>
    public sealed class Accessor<TEntity, TMember> : IAccessor
    {
        private readonly GetAccessor<TEntity, TMember> _Getter;
        private readonly SetAccessor<TEntity, TMember> _Setter;

        internal Accessor(GetAccessor<TEntity, TMember> getter, SetAccessor<TEntity, TMember> setter)
        {
            _Getter = getter;
            _Setter = setter;
        }

        public object GetValue(object obj)
        {
            return _Getter((TEntity)obj);
        }

        public void SetValue(object obj, object value)
        {
            _Setter((TEntity)obj, (TMember)value);
        }
    }
}
