/*
 * Holds a dimension model's id, name, attributes and hierarchies. The id and name are fixed at
 * construction. The lists are created empty and exposed as mutable IList instances, so they are
 * filled through these properties after construction.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Inject.Models
{
    public class DimensionModel : IDimensionModel
    {
        #region Properties
        public IList<IDimensionAttribute> Attributes { get { return _Attributes; } }
        public IList<IHierarchy> Hierarchies { get { return _Hierarchies; } }
        public String Name { get { return _Name; } }
        public String Id { get { return _Id; } }
        #endregion

        #region Fields
        private readonly List<IDimensionAttribute> _Attributes;
        private readonly List<IHierarchy> _Hierarchies;
        private readonly String _Name;
        private readonly String _Id;
        #endregion

        #region Constructor
        /// <summary>
        /// Protected, so only subclasses can create a model; the lists begin empty.
        /// </summary>
        protected DimensionModel(String id, String name)
        {
            _Attributes = new List<IDimensionAttribute>();
            _Hierarchies = new List<IHierarchy>();
            _Name = name;
            _Id = id;
        }
        #endregion
    }
}
