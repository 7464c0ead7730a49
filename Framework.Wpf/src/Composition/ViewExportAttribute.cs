using System;
using System.ComponentModel.Composition;

namespace Framework.Composition
{
    /// <summary>
    /// RegionName becomes MEF export metadata; exports use contract type object, matched by
    /// viewName when given.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ViewExportAttribute : ExportAttribute, IViewRegionRegistration 
    {
        /// <summary>
        /// Default region name to registration.
        /// </summary>
        public string RegionName { get; set; }

        public ViewExportAttribute() : base(typeof(object)) { }
        public ViewExportAttribute(string viewName) : base(viewName, typeof(object)) { }
    }
}
