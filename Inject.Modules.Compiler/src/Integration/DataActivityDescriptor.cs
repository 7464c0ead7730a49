/*
 * Property-grid descriptor for a data phase that exposes its phase mappings as an editable list of
 * PhaseMappingDescriptor objects. The specification passed to the constructor is kept for the
 * descriptor's lifetime and handed to every mapping descriptor it builds or is asked to set up.
 * The collection editor adds, removes and reorders entries through SetPhase, SetSpecification,
 * Remove and Move, which act directly on the phase's Mappings, because the list returned by
 * Mappings is built anew on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Expressions;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Controls;
using Framework.Events;

namespace Inject.Modules.Compiler.Integration
{
    public abstract class DataActivityDescriptor<T>
: PhaseDescriptor<T>, IDataActivityDescriptor
where T : DataActivity, IElement<T>, new()
    {
        #region private attributes
        /// <summary>
        /// Filter that limits which data mappings a phase mapping may pick; set once in the
        /// constructor.
        /// </summary>
        private readonly Specification<DataMapping> _Specification;
        #endregion

        #region public attributes
        [Editor(typeof(PhaseMappingCollectionEditor), typeof(PhaseMappingCollectionEditor))]
        public List<PhaseMappingDescriptor> Mappings
        {
            // Every read returns a new list of new descriptors, so adding to or removing from the
            // returned list leaves the phase unchanged.
            get { return Build(); }
        }

        #endregion

        #region private properties
        private Specification<DataMapping> Specification
        {
            get { return _Specification; }
        }
        #endregion

        #region constructos
        protected DataActivityDescriptor(T element, Specification<DataMapping>  specification)
            : base(element)
        {
            _Specification = specification;
        }
        #endregion

        #region private methods
        private List<PhaseMappingDescriptor> Build()
        {
            var result = new List<PhaseMappingDescriptor>();
            var item = this.Item;
            foreach (var mapping in item.Mappings)
            {
                var descriptor = new PhaseMappingDescriptor(mapping);
                // An existing mapping's picker lists through the phase's specification too.
                SetSpecification(descriptor);
                result.Add(descriptor);
            }
            return result;           

        }
        #endregion

        #region public methods
        public void SetPhase(PhaseMappingDescriptor descriptor)
        {
            descriptor.SetPhase(Item);
        }

        /// <summary>
        /// Needed for any descriptor created outside Build, such as a new entry from the editor,
        /// before its mapping list can be read.
        /// </summary>
        public void SetSpecification(PhaseMappingDescriptor descriptor)
        {
            descriptor.SetSpecification(Specification);
        }

       
        public void Remove(PhaseMappingDescriptor descriptor)
        {
            var item = Item;
            // Matches by the referenced mapping's Uid and skips entries with no mapping;
            // SingleOrDefault throws if two entries reference the same Uid.
            var mapping = item.Mappings.SingleOrDefault(m => m.Mapping != null && m.Mapping.Uid == descriptor.Mapping.Uid);
            if (mapping != null)
            {
                Item.Mappings.Remove(mapping);
                // Raised only when an entry was actually removed, so a Uid that is not found
                // leaves the phase untouched and raises nothing.
                RefreshRequestEvent.RaiseEvent(this.Item);
            }
        }

        public void Move(Int32 oldIndex, Int32 newIndex)
        {
            Item.Mappings.Move(oldIndex, newIndex);
        }
        #endregion        
    }
}
