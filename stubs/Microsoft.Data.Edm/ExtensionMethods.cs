// Stand-in for Microsoft.Data.Edm 5.x (not served here): the extension methods the code calls.
using System.Collections.Generic;
using Microsoft.Data.Edm.Library;

namespace Microsoft.Data.Edm
{
    public static class ExtensionMethods
    {
        public static IEnumerable<IEdmEntityContainer> EntityContainers(this IEdmModel model)
        {
            return ((EdmModelAdapter)model).Containers;
        }

        public static IEnumerable<IEdmEntitySet> EntitySets(this IEdmEntityContainer container)
        {
            return ((EntityContainerAdapter)container).EntitySets;
        }

        public static IEnumerable<IEdmStructuralProperty> DeclaredStructuralProperties(this IEdmEntityType type)
        {
            return ((EntityTypeAdapter)type).Properties;
        }

        public static EdmPrimitiveTypeKind PrimitiveKind(this IEdmPrimitiveTypeReference type)
        {
            return ((PrimitiveTypeAdapter)type).Kind;
        }

        public static bool IsString(this IEdmTypeReference type)
        {
            return type is IEdmStringTypeReference;
        }
    }
}
