// Stand-in for Microsoft.Data.Edm 5.x (not served here): the model interfaces the code reads.
// They are implemented in Library over the served Microsoft.OData.Edm 7.x model.
using System.Collections.Generic;

namespace Microsoft.Data.Edm
{
    public interface IEdmModel
    {
    }

    public interface IEdmEntityContainer
    {
        string Name { get; }

        string Namespace { get; }
    }

    public interface IEdmEntitySet
    {
        string Name { get; }

        IEdmEntityType ElementType { get; }

        IEnumerable<IEdmNavigationTargetMapping> NavigationTargets { get; }
    }

    public interface IEdmNavigationTargetMapping
    {
        IEdmNavigationProperty NavigationProperty { get; }

        IEdmEntitySet TargetEntitySet { get; }
    }

    public interface IEdmNavigationProperty
    {
        string Name { get; }

        IEnumerable<IEdmStructuralProperty> DependentProperties { get; }
    }

    public interface IEdmEntityType
    {
        string Namespace { get; }

        IEnumerable<IEdmStructuralProperty> DeclaredKey { get; }
    }

    public interface IEdmStructuralProperty
    {
        string Name { get; }

        IEdmTypeReference Type { get; }

        string DefaultValueString { get; }
    }

    public interface IEdmTypeReference
    {
        bool IsNullable { get; }
    }

    public interface IEdmPrimitiveTypeReference : IEdmTypeReference
    {
    }

    public interface IEdmStringTypeReference : IEdmPrimitiveTypeReference
    {
        int? MaxLength { get; }
    }
}
