using System.Collections.Generic;

namespace Inject.Models.Runtime
{
    public interface IDataSourceCollection : IList<DataSource>
    {
    }

    public interface IDataEntityCollection : IList<DataEntity>
    {
    }

    public interface IDataPropertyCollection : IList<DataProperty>
    {
    }

    public interface IDataAssociationCollection : IList<DataAssociation>
    {
    }

    public interface IDataReferenceCollection : IList<DataReference>
    {
    }
}
