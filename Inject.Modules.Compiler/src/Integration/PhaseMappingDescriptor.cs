/*
 * Property-grid descriptor for one phase mapping: the chosen data mapping with its aggregation and
 * conflict rules. Every setter writes to the underlying PhaseMapping only on change. It then
 * raises RefreshRequestEvent for the element before the property-change notification. The list of
 * selectable mappings comes from the application's mappings filtered by a specification, which
 * must be set through SetSpecification before GetMappings is called. The owning data phase
 * descriptor sets it on each descriptor it builds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Integration;
using Framework.Events;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Controls;
using System;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Mapping")]
    public class PhaseMappingDescriptor : ElementDescriptor<PhaseMapping>, ICloneable
    {
        #region public attributes
        public override string Name
        {
            // The element's own name wins, and base.Name is also used when no mapping is chosen;
            // otherwise the chosen mapping's name is shown.
            get { return (String.IsNullOrEmpty(Item.Name) == false || Item.Mapping == null) ? base.Name : Item.Mapping.Name; }
        }

        [Category("Data")]
        [DisplayName("Mapping")]
        [Editor(typeof(MappingComboBoxEditor), typeof(MappingComboBoxEditor))]
        public DataMapping Mapping
        {
            get { return Item.Mapping; }
            set
            {
                // Only the Uid is stored on the element; the getter returns Item.Mapping, and
                // choosing a mapping with the current Uid does nothing.
                if (Item.MappingUid != value.Uid)
                {
                    Item.MappingUid = value.Uid;
                    RefreshRequestEvent.RaiseEvent(Item);
                    NotifyPropertyChanged(() => Mapping);
                }

            }
        }

        [DisplayName("Aggregation")]
        [Category("Data")]
        public ContextAggregation Aggregation
        {
            get { return Item.Aggregation; }
            set
            {
                if (Item.Aggregation != value)
                {
                    Item.Aggregation = value;
                    // The refresh request goes out before the grid notification, and neither is
                    // raised when the value is unchanged.
                    RefreshRequestEvent.RaiseEvent(Item);                    
                    NotifyPropertyChanged(() => Aggregation);
                }


            }
        }

        [DisplayName("Conflict")]
        [Category("Data")]
        public ContextConflict Conflict
        {
            get { return Item.Conflict; }
            set
            {
                if (Item.Conflict != value)
                {
                    Item.Conflict = value;
                    RefreshRequestEvent.RaiseEvent(Item);
                    NotifyPropertyChanged(() => Conflict);
                }

            }
        }
        #endregion

        #region private attributes

        /// <summary>
        /// Stays null until SetSpecification is called.
        /// </summary>
        private Specification<DataMapping> Specification { get; set; }

        #endregion

        #region constructors
        public PhaseMappingDescriptor(PhaseMapping element)
            : base(element)
        {
        }

        /// <summary>
        /// Wraps a new, empty PhaseMapping that is not in any phase until SetPhase is called.
        /// </summary>
        public PhaseMappingDescriptor()
            : this(new PhaseMapping())
        {
        }
        #endregion

        #region public methods
        public void SetPhase(DataActivity phase)
        {
            // Adds this descriptor's element to the phase and then requests a refresh; calling it
            // twice adds the same element twice.
            phase.Mappings.Add(Item);
            RefreshRequestEvent.RaiseEvent(Item);
        }

        public void SetSpecification(Specification<DataMapping> specification)
        {
            Specification = specification;
        }
        #endregion

        #region ICloneable Members

        public IList<object> GetMappings()
        {
            // Reaches the application through the element's phase and workflow, so the element
            // must already belong to a phase; each mapping the specification accepts is returned
            // as a plain object.
            var result = Item.Phase.Workflow.Application.Mappings.Where(m => Specification.IsSatisfiedBy(m)).Select(m => { return m as object; });
                         
            return result.ToList();
        }

        public object Clone()
        {
            // The clone wraps the same PhaseMapping rather than a copy, and its Specification is
            // unset until SetSpecification is called on it.
            return new PhaseMappingDescriptor(Item);
        }
        #endregion

    }
}
