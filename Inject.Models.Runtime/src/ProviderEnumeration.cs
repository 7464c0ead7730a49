using System.Collections.Generic;
using System.Collections;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Lazy depth-first walk of a provider: each parent is yielded before its children.
    /// </summary>
    public sealed class ProviderEnumeration : IEnumerable<IDataElement>
    {
        //
        // Private
        // --------------------------------------------------------------------

        #region Properties
        private readonly Provider _Provider;
        private Provider Provider { get { return _Provider; } }
        #endregion
       
        //
        // Construction
        // --------------------------------------------------------------------

        public ProviderEnumeration(Provider provider)
        { _Provider = provider; }


        public IEnumerator<IDataElement> GetEnumerator()
        {
            // Evaluated on demand; changing the collections while enumerating may throw.
            foreach (Connection connection in Provider.Connections)
            {
                yield return connection;
                foreach (DataSource source in connection.Sources)
                {
                    yield return source;
                    foreach (DataEntity entity in source.Entities)
                    {
                        yield return entity;
                        foreach (DataProperty property in entity.Properties)
                            yield return property;
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
