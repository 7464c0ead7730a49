/*
 * Creates and refreshes the persisted DataEntityMapping that links a model classifier to a
 * table-shaped DataEntity. Create takes a new mapping from the unit of work, sets the fixed
 * identity fields through the two Create overloads, attaches it to the parent source and then
 * calls Update. Update can also be rerun alone to resync name, permissions, defaults, constraints
 * and triggers from the table.
 */
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
    public sealed class DataEntityMappingFactory
    {
        public static DataEntityMapping Create(DataSourceMapping parent, IModelClassifier @class, DataEntity table)
        {            
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var entity = unitOfWork.Create<DataEntityMapping>();
                entity.EntityType = @class.EntityType;

                Create(entity, @class);
                Create(entity, table);

                parent.Entities.Add(entity);

                Update(entity, @class, table);

                return entity;
            }
        }

        public static void Create(DataEntityMapping entity, IModelClassifier @class)
        {
            entity.EntityUid = @class.Uid;            
        }

        public static void Create(DataEntityMapping entity, DataEntity table)
        {
            entity.SchemaName = table.Schema;
            entity.EntityName = table.Identifier;

            // CompositeUid is set only for composite tables; otherwise IsComposite and
            // CompositeUid keep whatever values they already had.
            if (table.IsComposite)
            {
                entity.IsComposite = true;
                entity.CompositeUid = table.Uid;    
            }
        }

        public static void Update(DataEntityMapping entity, IModelClassifier @class, DataEntity table)
        {
            entity.Name = @class.Name;
            entity.CanSelect = table.CanSelect;
            entity.CanInsert = table.CanInsert;
            entity.CanUpdate = table.CanUpdate;
            entity.CanDelete = table.CanDelete;
            entity.IdentityOn = table.IdentityOn;

            // Defaults and constraints are cleared and rebuilt from the table so a repeated Update
            // does not pile up entries; DataPropertyDefaultFactory.Create adds each default to
            // entity.Defaults itself, so its return value is not needed here.
            if (entity.Defaults.Count > 0) entity.Defaults.Clear();
            foreach (var column in table.Properties)
            {
                if (DataPropertyDefaultFactory.CanCreate(entity, column)) DataPropertyDefaultFactory.Create(entity, column);
            }

            if (entity.Constraints.Count > 0) entity.Constraints.Clear();
            foreach (var constraint in table.Associations)
            {
                entity.Constraints.Add(new DataIntegrityConstraint(constraint));
            }

            DataEntityMappingTriggerCollectionBuilder.Build(entity);
        }
    }    
}
