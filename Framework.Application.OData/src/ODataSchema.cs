/*
 * Turns a service's $metadata document into ADO.NET DataSets, one per entity container, each with
 * a DataTable per entity set, typed columns, primary keys and DataRelations built from navigation
 * properties. Each container is processed in two passes. The first creates every table with its
 * columns and key. The second adds relations, because a relation needs the target table's primary
 * key, and that table may be declared later. Errors from fetching or parsing the metadata are not
 * caught and reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Framework.Application.Data;
using Microsoft.Data.Edm.Library;
using Microsoft.Data.Edm;
using Microsoft.Data.OData;
using System.Data;

namespace Framework.Application.OData
{
    public sealed class ODataSchema
    {
        public IEnumerable<System.Data.DataSet> GetSchema(IConnection connection)
        {
            var dataSetCollection = new List<System.Data.DataSet>();
            
            // HostName is concatenated directly, so it must end with a slash for $metadata to
            // become the last path segment.
            string metadataUri = string.Format("{0}$metadata", connection.HostName);
            
            var response = new ClientHttpResponseMessage(new Uri(metadataUri));

            using (var messageReader = new ODataMessageReader(response))
            {
                // The HTTP request is sent here, at the lazy response message's first use.
                IEdmModel schemaArray = messageReader.ReadMetadataDocument();

                if (schemaArray != null)
                {
                    IEnumerable<IEdmEntityContainer> schemaItems = schemaArray.EntityContainers();
                    
                    foreach (IEdmEntityContainer schemaItemArray in schemaItems)
                    {
                        // DataSet and table names come from the container and entity set names,
                        // and the second pass finds tables again by entity set name.
                        var dataSet = new System.Data.DataSet(schemaItemArray.Name);

                        dataSet.Namespace = schemaItemArray.Namespace;
                        
                        foreach (IEdmEntitySet entitySetArray in schemaItemArray.EntitySets())
                        {
                            IEdmEntityType metaItem = entitySetArray.ElementType;
                            
                            // Only keys and properties declared on this type are used; those
                            // inherited from a base type don't become columns.
                            var primaryKey = metaItem.DeclaredKey;
                            
                            var primaryKeyArray = new List<DataColumn>();
                            
                            var dataTableItem = new System.Data.DataTable(entitySetArray.Name);

                            dataTableItem.Namespace = metaItem.Namespace;
                            
                            foreach (IEdmStructuralProperty metaElementType in metaItem.DeclaredStructuralProperties())
                            {
                                // The column's CLR type comes from EdmPrimitiveTypeKindConverter,
                                // so non-primitive properties such as complex types become object
                                // columns.
                                var dataColumnItem = new System.Data.DataColumn(metaElementType.Name, EdmPrimitiveTypeKindConverter.Convert(metaElementType.Type));
                                
                                dataColumnItem.AllowDBNull = metaElementType.Type.IsNullable;
                                
                                dataColumnItem.DefaultValue = metaElementType.DefaultValueString;

                                if (metaElementType.Type.IsString())
                                {
                                    // The MaxLength facet is copied only when the metadata gives
                                    // one; otherwise the column keeps the DataColumn default.
                                    int? maxLengthItem = (metaElementType.Type as IEdmStringTypeReference).MaxLength;

                                    if (maxLengthItem.HasValue)
                                    {
                                        dataColumnItem.MaxLength = maxLengthItem.Value;
                                    }
                                }

                                // Key columns are collected as properties are walked, so
                                // PrimaryKey follows property declaration order rather than key
                                // order.
                                if (primaryKey.Contains(metaElementType))
                                {
                                    primaryKeyArray.Add(dataColumnItem);
                                }

                                dataTableItem.Columns.Add(dataColumnItem);
                            }

                            dataTableItem.PrimaryKey = primaryKeyArray.ToArray();
                            
                            dataSet.Tables.Add(dataTableItem);
                        }// schemaItemArray.EntitySets

                        //relationships
                        foreach (IEdmEntitySet entitySetArray in schemaItemArray.EntitySets())
                        {
                            var dataTableItem = dataSet.Tables[entitySetArray.Name];

                            // Only navigation properties that declare dependent properties, the
                            // foreign-key side of a referential constraint, become relations.
                            foreach (var navTarget in entitySetArray.NavigationTargets.Where(n => n.NavigationProperty.DependentProperties != null))
                            {
                                var targetEntitySet = navTarget.TargetEntitySet;
                                    
                                var navProperty = navTarget.NavigationProperty;
                                    
                                var dependentProperties = navProperty.DependentProperties.Select(p => p.Name).ToList();

                                // Child columns are the columns of this table whose names match
                                // the dependent property names, taken in column order.
                                var dependentColumns = dataTableItem.Columns.Cast<DataColumn>().Where(c => dependentProperties.Contains(c.ColumnName)).ToArray();

                                // Parent columns are the target table's whole primary key. The
                                // DataRelation constructor throws if their count or types don't
                                // match the child columns.
                                var primaryColumns = dataSet.Tables[targetEntitySet.Name].PrimaryKey;

                                var relationName = dataSet.Relations.Contains(navProperty.Name) ? string.Format("{0}_{1}", entitySetArray.Name, navProperty.Name) : navProperty.Name;

                                // Adding a relation built with this constructor also adds a unique
                                // constraint on the parent columns and a foreign-key constraint on
                                // the child columns.
                                var dataRelationItem = new DataRelation(relationName, primaryColumns, dependentColumns);

                                // Relations are named after the navigation property; a name already
                                // used in the container is qualified with the entity set name.
                                dataSet.Relations.Add(dataRelationItem);
                            }                            
                        }//schemaItemArray.EntitySets

                        dataSetCollection.Add(dataSet);
                    }//schemaArray.EntityContainers()
                }
            }

            // The list is empty when the document yields no model or no entity containers.
            return dataSetCollection;
        }
    }
}
