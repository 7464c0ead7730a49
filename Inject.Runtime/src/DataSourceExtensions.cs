/*
 * Holds two data-source helpers. One reorders a source's entities by the dependency graph built
 * from it. The other reports whether the source's entities and properties have non-empty, unique
 * identifiers.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Inject.Models.Graphs;
    using Inject.Models.Runtime;

    public static class DataSourceExtensions
    {
        public static DataSource TopologicalSort(this DataSource source, bool reverse)
        {
            DataSourceGraph graph = new DataSourceGraph(source);
            var entities = graph.TopologicalSort(true, reverse);
            // The collection is cleared and refilled with the sorted list, so the source passed in
            // is reordered in place and returned only for chaining.
            source.Entities.Clear();
            foreach (var entity in entities)
            {
                source.Entities.Add(entity);
            }

            return source;
        }

        public static Boolean IsValid(this DataSource source)
        {
            DataEntityCollection entities = source.Entities;
            // A source with no entities is invalid.
            if (entities.Count == 0)
                return false;
            
            var entityGroups = from s in entities group s by s.Identifier into g select g;

            // Skipping the first member of each identifier group leaves only the extras; with
            // entities A, B, A, group A yields one entity, so the source is invalid.
            var duplicateEntities = from g in entityGroups from s in g.Skip(1) select s;
            if (duplicateEntities.Any())
                return false;

            // Each entity must have a non-empty identifier and at least one property, and its
            // property identifiers follow the same uniqueness and non-empty rules; the first
            // failure returns false.
            foreach (var entity in entities)
            {
                if (String.IsNullOrEmpty(entity.Identifier))
                    return false;

                var properties = entity.Properties;
                if (properties.Count == 0)
                    return false;

                var propertyGroups = from p in properties group p by p.Identifier into g select g;
                var duplicateProperties = from pg in propertyGroups from p in pg.Skip(1) select p;
                if (duplicateProperties.Any())
                    return false;

                foreach (var property in entity.Properties)
                {
                    if (String.IsNullOrEmpty(property.Identifier))
                        return false;
                }
            }

            return true;
        }
    }
}
