using System.Collections.Generic;
using System.Linq;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// The mappings of another application that can be imported into the target; the checked
    /// ones are imported.
    /// </summary>
    public class DataMappingImportListModel
    {
        public IList<DataMappingImportItem> Items { get; private set; }

        public IEnumerable<DataMapping> ToImport
        {
            get { return Items.Where(i => i.Checked).Select(i => i.Mapping); }
        }

        public DataMappingImportListModel(Application target, Application source)
        {
            Items = source.Mappings.Where(m => DataMappingFactory.CanImport(m, target)).Select(m => new DataMappingImportItem(m)).ToList();
        }
    }

    /// <summary>
    /// A mapping offered for import.
    /// </summary>
    public class DataMappingImportItem
    {
        public DataMapping Mapping { get; private set; }

        public string Name { get { return Mapping.Name; } }

        public bool Checked { get; set; }

        public DataMappingImportItem(DataMapping mapping)
        {
            Mapping = mapping;
        }
    }
}
