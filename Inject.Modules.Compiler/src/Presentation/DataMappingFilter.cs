using System;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Criteria a data mapping tree item is checked against by Satisfy: the model element
    /// (classifier or property) and the data entity and property it maps; an empty criterion
    /// takes any.
    /// </summary>
    public class DataMappingFilter
    {
        public Guid ModelUid { get; set; }
        public string EntityName { get; set; }
        public string PropertyName { get; set; }
    }
}
