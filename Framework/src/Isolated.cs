using System;
using System.Security.Policy;

namespace Framework
{
    /// <summary>
    /// 将类型T隔离到隔离应用程序域中
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <remarks>
    /// 例如: 
    /// var repository = new Isolated<RemoteRepository>();
    /// repository.Create(...);
    /// </remarks>
    public sealed class Isolated<T> : IDisposable where T : MarshalByRefObject
    {
        private AppDomain _domain;
        private T _Value;
        /// <summary>
        /// 访问<typeparamref name="T"/>实例
        /// </summary>
        public T Value { get { return _Value; } }

        /// <summary>
        /// 使用<typeparamref name="T"/>实例初始化 <see cref="Isolated{T}"/>
        /// </summary>
        public Isolated()
        {
            // The new domain reuses the current domain's setup so T's assembly resolves from the
            // same base path and configuration; the Guid keeps domain names unique.
            _domain = AppDomain.CreateDomain("Isolated:" + Guid.NewGuid(), null, AppDomain.CurrentDomain.SetupInformation);
            var type = typeof(T);
            // T derives from MarshalByRefObject, so this returns a proxy to an object living in
            // the other domain; T needs a public parameterless constructor.
            _Value = (T)_domain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            if (_domain != null)
            {
                // Once unloaded, calls through an existing proxy throw AppDomainUnloadedException.
                AppDomain.Unload(_domain);

                // Clearing the fields makes a second Dispose a no-op, and Value returns null
                // afterwards.
                _domain = null;
                _Value = null;
            }
        }
    }
}
