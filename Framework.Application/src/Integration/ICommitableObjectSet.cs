/*
 * A non-generic IQueryable that can also accept its pending changes.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Data.Metadata.Edm;

namespace Framework.Integration
{
    public interface ICommitableObjectSet : IQueryable
    {
        void AcceptChanges();
    }
}
