// Stand-in for Microsoft.Data.Edm 5.x (not served here): the 5.x model view over a model read by
// the served Microsoft.OData.Edm 7.x. Each 7.x element gets one wrapper, so wrappers compare by
// reference as the 7.x elements do.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.OData.Edm;
using V7 = Microsoft.OData.Edm;

namespace Microsoft.Data.Edm.Library
{
    public sealed class EdmModelAdapter : IEdmModel
    {
        private readonly Dictionary<object, object> _Wrappers = new Dictionary<object, object>();

        internal readonly List<IEdmEntityContainer> Containers = new List<IEdmEntityContainer>();

        public EdmModelAdapter(V7.IEdmModel model)
        {
            if (model.EntityContainer != null)
            {
                Containers.Add(new EntityContainerAdapter(this, model.EntityContainer));
            }
        }

        private T Wrap<TSource, T>(TSource source, Func<TSource, T> create)
        {
            object wrapper;
            if (!_Wrappers.TryGetValue(source, out wrapper))
            {
                wrapper = create(source);
                _Wrappers[source] = wrapper;
            }
            return (T)wrapper;
        }

        internal IEdmEntitySet EntitySet(V7.IEdmEntitySet set)
        {
            return Wrap(set, s => new EntitySetAdapter(this, s));
        }

        internal IEdmEntityType EntityType(V7.IEdmEntityType type)
        {
            return Wrap(type, t => new EntityTypeAdapter(this, t));
        }

        internal IEdmStructuralProperty Property(V7.IEdmStructuralProperty property)
        {
            return Wrap(property, p => new StructuralPropertyAdapter(p));
        }

        internal IEdmNavigationProperty NavigationProperty(V7.IEdmNavigationProperty property)
        {
            return Wrap(property, p => new NavigationPropertyAdapter(this, p));
        }
    }

    internal sealed class EntityContainerAdapter : IEdmEntityContainer
    {
        private readonly EdmModelAdapter _Model;
        private readonly V7.IEdmEntityContainer _Container;

        public EntityContainerAdapter(EdmModelAdapter model, V7.IEdmEntityContainer container)
        {
            _Model = model;
            _Container = container;
        }

        public string Name
        {
            get { return _Container.Name; }
        }

        public string Namespace
        {
            get { return _Container.Namespace; }
        }

        public IEnumerable<IEdmEntitySet> EntitySets
        {
            get { return _Container.EntitySets().Select(_Model.EntitySet); }
        }
    }

    internal sealed class EntitySetAdapter : IEdmEntitySet
    {
        private readonly EdmModelAdapter _Model;
        private readonly V7.IEdmEntitySet _Set;

        public EntitySetAdapter(EdmModelAdapter model, V7.IEdmEntitySet set)
        {
            _Model = model;
            _Set = set;
        }

        public string Name
        {
            get { return _Set.Name; }
        }

        public IEdmEntityType ElementType
        {
            get { return _Model.EntityType(_Set.EntityType()); }
        }

        public IEnumerable<IEdmNavigationTargetMapping> NavigationTargets
        {
            get
            {
                // 7.x binds a navigation property to any navigation source; 5.x only knew entity sets.
                return _Set.NavigationPropertyBindings
                    .Where(b => b.Target is V7.IEdmEntitySet)
                    .Select(b => new NavigationTargetMapping(
                        _Model.NavigationProperty(b.NavigationProperty),
                        _Model.EntitySet((V7.IEdmEntitySet)b.Target)))
                    .ToList();
            }
        }
    }

    internal sealed class NavigationTargetMapping : IEdmNavigationTargetMapping
    {
        public NavigationTargetMapping(IEdmNavigationProperty navigationProperty, IEdmEntitySet targetEntitySet)
        {
            NavigationProperty = navigationProperty;
            TargetEntitySet = targetEntitySet;
        }

        public IEdmNavigationProperty NavigationProperty { get; private set; }

        public IEdmEntitySet TargetEntitySet { get; private set; }
    }

    internal sealed class NavigationPropertyAdapter : IEdmNavigationProperty
    {
        private readonly EdmModelAdapter _Model;
        private readonly V7.IEdmNavigationProperty _Property;

        public NavigationPropertyAdapter(EdmModelAdapter model, V7.IEdmNavigationProperty property)
        {
            _Model = model;
            _Property = property;
        }

        public string Name
        {
            get { return _Property.Name; }
        }

        public IEnumerable<IEdmStructuralProperty> DependentProperties
        {
            get
            {
                // Null when the property has no referential constraint, as in 5.x.
                var properties = _Property.DependentProperties();
                return properties == null ? null : properties.Select(_Model.Property).ToList();
            }
        }
    }

    internal sealed class EntityTypeAdapter : IEdmEntityType
    {
        private readonly EdmModelAdapter _Model;
        private readonly V7.IEdmEntityType _Type;

        public EntityTypeAdapter(EdmModelAdapter model, V7.IEdmEntityType type)
        {
            _Model = model;
            _Type = type;
        }

        public string Namespace
        {
            get { return _Type.Namespace; }
        }

        public IEnumerable<IEdmStructuralProperty> DeclaredKey
        {
            get { return _Type.DeclaredKey == null ? null : _Type.DeclaredKey.Select(_Model.Property).ToList(); }
        }

        public IEnumerable<IEdmStructuralProperty> Properties
        {
            get { return _Type.DeclaredStructuralProperties().Select(_Model.Property).ToList(); }
        }
    }

    internal sealed class StructuralPropertyAdapter : IEdmStructuralProperty
    {
        private readonly V7.IEdmStructuralProperty _Property;

        public StructuralPropertyAdapter(V7.IEdmStructuralProperty property)
        {
            _Property = property;
            Type = TypeReferenceAdapter.Create(property.Type);
        }

        public string Name
        {
            get { return _Property.Name; }
        }

        public IEdmTypeReference Type { get; private set; }

        public string DefaultValueString
        {
            get { return _Property.DefaultValueString; }
        }
    }

    internal class TypeReferenceAdapter : IEdmTypeReference
    {
        protected TypeReferenceAdapter(V7.IEdmTypeReference type)
        {
            IsNullable = type.IsNullable;
        }

        public bool IsNullable { get; private set; }

        public static IEdmTypeReference Create(V7.IEdmTypeReference type)
        {
            if (type.IsString())
            {
                return new StringTypeAdapter(type.AsString());
            }
            if (type.IsPrimitive())
            {
                return new PrimitiveTypeAdapter(type);
            }
            return new TypeReferenceAdapter(type);
        }
    }

    internal class PrimitiveTypeAdapter : TypeReferenceAdapter, IEdmPrimitiveTypeReference
    {
        public PrimitiveTypeAdapter(V7.IEdmTypeReference type)
            : base(type)
        {
            Kind = Convert(type.PrimitiveKind());
        }

        public EdmPrimitiveTypeKind Kind { get; private set; }

        private static EdmPrimitiveTypeKind Convert(V7.EdmPrimitiveTypeKind kind)
        {
            // 7.x replaced DateTime and Time with Date, Duration and TimeOfDay; kinds 5.x lacks give None.
            switch (kind)
            {
                case V7.EdmPrimitiveTypeKind.Date:
                    return EdmPrimitiveTypeKind.DateTime;
                case V7.EdmPrimitiveTypeKind.Duration:
                case V7.EdmPrimitiveTypeKind.TimeOfDay:
                    return EdmPrimitiveTypeKind.Time;
            }
            EdmPrimitiveTypeKind result;
            return Enum.TryParse(kind.ToString(), out result) ? result : EdmPrimitiveTypeKind.None;
        }
    }

    internal sealed class StringTypeAdapter : PrimitiveTypeAdapter, IEdmStringTypeReference
    {
        public StringTypeAdapter(V7.IEdmStringTypeReference type)
            : base(type)
        {
            MaxLength = type.MaxLength;
        }

        public int? MaxLength { get; private set; }
    }
}
