/*
 * Builds runtime DataProperty objects either from a mapped column or from a DataPropertyDefault.
 * DataEntityFactory uses the first for mapped properties and the second for required defaults that
 * have no mapped property; both copy column metadata and then attach triggers created from their
 * source.
 */
using System;
using Inject.Models.Runtime;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataPropertyFactory
    {
        /// <summary>
        /// Triggers stored on the mapping are added first, then those that phase.Find returns for
        /// this mapping.
        /// </summary>
        public static DataProperty Create(DataActivity phase, DataPropertyMapping mapping)
        {
            var property = new DataProperty
                           {
                               Uid = mapping.Uid,
                               Name = mapping.PropertyName,
                               Identifier = mapping.PropertyName,
                               PropertyUid = mapping.PropertyUid,
                               TypeInfo = mapping.TypeInfo,
                               Format = mapping.Format,
                               Expression = mapping.Expression,
                               Ordinal = mapping.Ordinal,
                               Schema = mapping.Schema,
                               IsPrimaryKey = mapping.IsPrimaryKey,
                               IsNullable = mapping.IsNullable,
                               IsReadOnly = mapping.IsReadOnly,
                               IsUnique = mapping.IsUnique,
                               AutoIncrement = mapping.AutoIncrement,
                               DefaultValue = mapping.DefaultValue
                           };            

            // Each trigger creates its runtime counterpart from the new property and its mapping.
            foreach (var trigger in mapping.Triggers)
            {
                property.Triggers.Add(trigger.Create(property, mapping));
            }            

            foreach (var trigger in phase.Find(mapping))
            {
                property.Triggers.Add(trigger.Create(property, mapping));                                
            }


            return property;
        }

        /// <summary>
        /// Unlike the mapped overload, this gets a fresh PropertyUid on every call, copies no
        /// Format or Expression, and takes triggers only from the default itself, since no
        /// DataActivity is passed in.
        /// </summary>
        public static DataProperty Create(DataPropertyDefault mapping)
        {
            var property = new DataProperty
                           {
                               Uid = mapping.Uid,
                               Name = mapping.Name,
                               Identifier = mapping.Name,
                               PropertyUid = Guid.NewGuid(),
                               TypeInfo = mapping.TypeInfo,
                               Ordinal = mapping.Ordinal,
                               Schema = mapping.Schema,
                               IsPrimaryKey = mapping.IsPrimaryKey,
                               IsNullable = mapping.IsNullable,
                               IsReadOnly = mapping.IsReadOnly,
                               IsUnique = mapping.IsUnique,
                               AutoIncrement = mapping.AutoIncrement,
                               DefaultValue = mapping.DefaultValue
                           };

            foreach (var trigger in mapping.Triggers)
            {
                property.Triggers.Add(trigger.Create(property, mapping));
            }

            return property;
        }
    }
}
