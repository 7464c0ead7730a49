using System.IO;
using System.Linq;
using Framework;
using Framework.Application.Infrastructure;
using Ionic.Zip;
using Ionic.Zlib;
namespace Inject.Models.Designer
{
    public class DesignerFile : ZipFileObject
    {
        /// <summary>
        /// Name of the single zip entry that holds the theme, and it must match between OpenZipFile
        /// and SaveZipFile.
        /// </summary>
        private const string _DesignerFilename = "designer.theme";

        private Theme _Theme;
        /// <summary>
        /// Gets or sets the theme of the document
        /// </summary>
        public Theme Theme
        {
            get { return _Theme; }
            // Equal values raise no change notification, and the constructor sets the field
            // directly so it raises none either.
            protected set
            {
                if (_Theme != value)
                {
                    _Theme = value;
                    RaisePropertyChanged(() => Theme);
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the Designer File
        /// </summary>
        /// <param name="design"></param>
        public DesignerFile(Theme design)
        {
            _Theme = design;
        }

        /// <summary>
        /// Creates a new instance of the Designer File
        /// </summary>
        public DesignerFile() { }

        /// <summary>
        /// Creates a new Designer File
        /// </summary>
        public override void New()
        {
            // A new document always starts with a named, empty theme.
            Theme = new Theme() { Name = "New Theme" };
        }

        /// <summary>
        /// Opens a Designer File from a Zip File.
        /// </summary>
        /// <param name="zip"></param>
        protected override void OpenZipFile(ZipFile zip)
        {
            // Loading replaces the whole theme through the setter, so listeners get one
            // notification.
            ZipFileEntrySerializer serializer = new ZipFileEntrySerializer(zip);

            // Loads the designer file
            Theme = serializer.LoadZipEntry<Theme>(_DesignerFilename);
        }

        /// <summary>
        /// Saves the Designer File to a Zip File.
        /// </summary>
        /// <param name="zip"></param>
        protected override void SaveZipFile(ZipFile zip)
        {
            ZipFileEntrySerializer serializer = new ZipFileEntrySerializer(zip);

            // Saving writes only the theme entry, and a null Theme is passed on to the serializer
            // as it is.
            serializer.SaveZipEntry<Theme>(_DesignerFilename, Theme);
        }


    }


}
