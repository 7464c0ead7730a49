using System.Linq.Expressions;
using Framework.Integration;
using Framework.Application;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Ionic.Zip;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Zip-backed file holding one data mapping in a single entry.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class MappingFile : ZipFileObject
    {
        private DataMapping _Mapping;

        public DataMapping Mapping
        {
            get { return _Mapping; }
            protected set
            {
                // Raises a change notification only when the reference actually changes.
                if (_Mapping != value)
                {
                    _Mapping = value;
                    RaisePropertyChanged(() => Mapping);
                }
            }
        }

        public MappingFile(DataMapping Mapping)
        {
            // Writes the field directly, so no change notification is raised during construction.
            _Mapping = Mapping;
        }

        public MappingFile()
        {

        }
        public override void New()
        {
            Mapping = new DataMapping { Name = "New Mapping" };
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
        protected override void OpenZipFile(ZipFile zip)
        {
            ZipFileEntrySerializer ser = new ZipFileEntrySerializer(zip);
            // Entry name must match the one SaveZipFile writes, or saved files cannot be reopened.
            Mapping = ser.LoadZipEntry<DataMapping>("mapping.model");

        }

        protected override void SaveZipFile(ZipFile zip)
        {
            ZipFileEntrySerializer ser = new ZipFileEntrySerializer(zip);

            // Writes the mapping under the same entry name that OpenZipFile reads.
            ser.SaveZipEntry("mapping.model", Mapping);
        }



    }
}
