/*
 * Pairs a composite data entity with the identifier of its source, kept as SourceName. Clone
 * returns the typed copy, and DoClone gives the same copy to base-typed cloning.
 */
using System;
using System.Xml.Serialization;

using Framework;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class UserDefinitionEntity : UserDefinition, IElement<UserDefinitionEntity>, ICloneable<UserDefinitionEntity>
    {
        public string SourceName { get; set; }

        public DataCompositeEntity Entity { get; set; }

        public UserDefinitionEntity()
        {
        }

        public UserDefinitionEntity(DataCompositeEntity entity)
        {
            Entity = entity;
            // The entity and its Source must be non-null here.
            SourceName = entity.Source.Identifier;
        }

        public UserDefinitionEntity(UserDefinitionEntity original)
            : base(original)
        {
            // The copy gets its own clone of the entity, so original.Entity must not be null.
            Entity = original.Entity.Clone();
            SourceName = original.SourceName;
        }

        public new UserDefinitionEntity Clone()
        {
            return new UserDefinitionEntity(this);
        }

        protected override UserDefinition DoClone()
        {
            return new UserDefinitionEntity(this);
        }
    }
}
