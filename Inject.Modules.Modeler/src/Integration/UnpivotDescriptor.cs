/*
 * Presents an Unpivot operation in the property grid. The pivot and value columns are stored on
 * the model only as Uids and shown as Property objects. The Mapping list pairs each source
 * property with a mapping and creates any missing mapping when it is read. After a base update,
 * Update clears both columns and requests a refresh. CanRemove refuses deletion while a workflow's
 * transform phase uses this unpivot. Remove, Move and CanAddMapping work on the model's Mapping
 * collection.
 */
using Framework.Events;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;
using Inject.Runtime;
using Inject.Models.Runtime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Application = Inject.Models.Runtime.Application;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Unpivot")]
    public class UnpivotDescriptor : ClassifierOperationDescriptor
    {
        [Editor(typeof(UnpivotMappingCollectionEditor), typeof(UnpivotMappingCollectionEditor))]
        [Category("Pivot")]
        [DisplayName("Mapping")]
        public List<UnpivotMappingDescriptor> Mapping
        {
            get
            {
                return BuildMapping();
            }
        }

        [DisplayName("Pivot column")]
        [Editor(typeof(UnpivotPropertyComboBoxEditor), typeof(UnpivotPropertyComboBoxEditor))]
        [Category("Pivot")]
        public Property Pivot
        {
            get
            {
                return (Item as Unpivot).Pivot;
            }
            set
            {
                var emit = (Item as Unpivot);
                // Only the Uid is stored and compared. Choosing the column that is already
                // selected raises no notification.
                if (emit.PivotUid != value.Uid)
                {
                    emit.PivotUid = value.Uid;
                    NotifyPropertyChanged(() => Pivot);
                }
            }
        }

        [Category("Pivot")]
        [DisplayName("Value column")]
        [Editor(typeof(UnpivotPropertyComboBoxEditor), typeof(UnpivotPropertyComboBoxEditor))]        
        public Property Value
        {
            get
            {
                return (Item as Unpivot).Value;
            }
            set
            {
                var emit = (Item as Unpivot);
                if (emit.ValueUid != value.Uid)
                {
                    emit.ValueUid = value.Uid;
                    NotifyPropertyChanged(() => Value);
                }
            }
        }

        public UnpivotDescriptor(Unpivot unpivot)
            : base(unpivot)
        {
        }

        public UnpivotDescriptor()
            : this(new Unpivot())
        {
        }

        protected override void Update()
        {
            // After the base update, the pivot and value columns are reset to Guid.Empty so
            // earlier choices do not carry over. To is then re-notified and a refresh event is
            // raised with the item.
            base.Update();
            var unpivot = Item as Unpivot;
            if (unpivot != null)
            {
                unpivot.PivotUid = Guid.Empty;
                unpivot.ValueUid = Guid.Empty;
                NotifyPropertyChanged(() => To);                
                RefreshRequestEvent.RaiseEvent(Item);
            }            
        }

        private List<UnpivotMappingDescriptor> BuildMapping()
        {
            var results = new List<UnpivotMappingDescriptor>();
            var unpivot = Item as Unpivot;
            // Builds one descriptor per source property, in the order of From.Properties. Mappings
            // whose source is no longer in From are not listed. A missing mapping is created by
            // UnpivotMappingFactory, which also adds it to unpivot.Mapping, so reading Mapping can
            // change the model. For example, with a key property Id and a property Jan, the first
            // read adds a Key mapping for Id and a Value mapping for Jan with the value "Jan".
            // Later reads find both mappings.
            foreach (var property in unpivot.From.Properties)
            {
                var mapping = unpivot.Mapping.SingleOrDefault(m => m.FromUid == property.Uid);
                if (mapping != null)
                {
                    results.Add(new UnpivotMappingDescriptor(mapping));
                }
                else
                {
                    results.Add(new UnpivotMappingDescriptor(UnpivotMappingFactory.Create(unpivot, property)));
                }
            }
            return results;
        }

        public void SetUnpivot(UnpivotMappingDescriptor descriptor)
        {
            descriptor.SetUnpivot(Item as Unpivot);
        }

        public void Remove(UnpivotMappingDescriptor descriptor)
        {
            var unpivot = Item as Unpivot;
            // Matches by Uid. An unknown descriptor removes nothing.
            var mapping = unpivot.Mapping.SingleOrDefault(a => a.Uid == descriptor.Uid);
            if (mapping != null)
            {
                unpivot.Mapping.Remove(mapping);
            }
        }

        public void Move(int oldIndex, int newIndex)
        {
            var unpivot = Item as Unpivot;
            // The indexes are positions in the stored unpivot.Mapping collection.
            unpivot.Mapping.Move(oldIndex, newIndex);
        }

        public bool CanAddMapping(object parameter)
        {
            var unpivot = Item as Unpivot;
            // A mapping can be added only once the target, the pivot column and the value column
            // are all set.
            return unpivot.To != null && unpivot.Pivot != null && unpivot.Value != null;
        }

        public List<object> GetFromProperties()
        {
            return new List<object>();
        }

        public List<object> GetToProperties()
        {
            if (Item.To != null)
            {
                // Returns a copy of the target's properties, or an empty list when there is no
                // target.
                return new List<object>(Item.To.Properties);
            }
            return new List<object>();
        }

        public override bool CanRemove()
        {
            var model = Item.Uid;
            var solution = SolutionLocator.Resolve();
            var application = solution.Application;
            // Walks every workflow of the current solution's application. It returns false at the
            // first classifier transform operation whose factory is
            // ClassifierUnpivotTransformFactory and whose "Unpivot" argument equals this item's
            // Uid. If no such operation is found, the unpivot can be removed.
            foreach (var workflow in application.Workflows)
            {
                var results = (from a in workflow.GetPhase<TransformPhase>().Operations.OfType<TransformPhaseOperation<Classifier>>() select a).ToList();
                foreach (var result in results)
                {
                    if (result.Operation.Factory is ClassifierUnpivotTransformFactory && result.Operation.GetArgument<Guid>("Unpivot") == model)
                    {
                        return false;
                    }
                }
            }            
            return true;
        }

        public override object Clone()
        {
            // The clone is built from the same Unpivot item that this descriptor wraps.
            return new UnpivotDescriptor(Item as Unpivot);
        }
    }
}
