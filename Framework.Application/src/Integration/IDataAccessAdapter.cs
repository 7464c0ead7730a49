/*
 * Runs a command text and returns a TData result, optionally inside an existing DbTransaction.
 */
using System.Data.Common;
using System.Linq.Expressions;
using System.Data.Metadata.Edm;

namespace Framework.Integration
{
    public interface IDataAccessAdapter<TData>
    {
        TData Execute(string commandText);
        TData Execute(string commandText, DbTransaction transaction);
    }
}
