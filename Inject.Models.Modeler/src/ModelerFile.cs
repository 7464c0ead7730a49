/*
 * Zip-backed document that holds one Model. New replaces it with an empty model named "New Model",
 * and opening or saving reads or writes the model as the modeler.model entry of the archive.
 * Assignments through the Model setter raise PropertyChanged; the constructor that takes a model
 * sets the field directly and raises nothing.
 */
using Framework.Application.Infrastructure;
using Framework.Integration;
using Ionic.Zip;

namespace Inject.Models.Modeler
{
    public class ModelerFile : ZipFileObject
    {
        private Model _Model;
        public Model Model
        {
            get { return _Model; }
            protected set {
                // The comparison skips the notification when the same model is assigned again.
                if (_Model != value) {
                    _Model = value;
                    RaisePropertyChanged (() => Model);
                }
            }
        }
        
        public ModelerFile(Model model)
        {
            _Model = model;
        }
        
        public ModelerFile()
        {
        }

        public override void New()
        {
            Model = new Model() 
            {        
                Name = "New Model", 
            };
        }

        protected override void OpenZipFile(ZipFile zip)
        {
            var serializer = new ZipFileEntrySerializer(zip);

            // Deserialize and import model
            Model = serializer.LoadZipEntry<Model>("modeler.model");
        }

        protected override void SaveZipFile(ZipFile zip)
        {
            var serializer = new ZipFileEntrySerializer(zip);

            // Serialize model to top-level zip entry
            serializer.SaveZipEntry("modeler.model", Model);
        }
    }
}
