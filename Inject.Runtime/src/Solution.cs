using Framework.Application;
using Framework.Application.Infrastructure;
using Ionic.Zip;
using MVVM = Inject.Models;
using Inject.Models.Designer;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	/// <summary>
	/// An <see cref="ISolution"/> represents the unit of work.
	/// </summary>
    public class Solution : ZipFileObject
    {

		/// <summary>
		/// Returns the <see cref="Manifest"/> instance.
		/// </summary>
        public Manifest Manifest { get; set; }

		/// <summary>
		/// Properties
		/// </summary>
        #region Model

		/// <summary>
		/// <see cref="Inject.Models.Modeler.Model"/> instance.
		/// </summary>
    	private MVVM.Modeler.Model _Model;

		/// <summary>
		/// Returns the <see cref="Inject.Models.Modeler.Model"/> instance.
		/// </summary>
    	public MVVM.Modeler.Model Model
    	{
			get { return _Model; }
			set
			{
				// Reference comparison only: assigning the same instance raises no change
				// notification and does not touch Application.
				if (_Model != value)
				{
					_Model = value;
				
					// Keeps the application in step with the solution, so Application.Model always
					// mirrors the last model assigned here; Application must not be null at this
					// point.
					Application.Model = Model;					

					RaisePropertyChanged(() => Model);
				}
			}
    	}

    	#endregion

        #region Theme

		/// <summary>
		/// <see cref="Inject.Models.Designer.Theme"/> instance.
		/// </summary>
		private MVVM.Designer.Theme _Theme;

		/// <summary>
		/// Returns the <see cref="Inject.Models.Designer.Theme"/> instance.
		/// </summary>
        public MVVM.Designer.Theme Theme
        {
            get { return _Theme; }
            set
            {
                // Assigning the same instance raises no change notification.
                if (_Theme != value)
                {
                    _Theme = value;

                    RaisePropertyChanged(() => Theme);
                }
            }
        }

        #endregion

        #region Application

		/// <summary>
		/// <see cref="Inject.Models.Runtime.Application"/> instance.
		/// </summary>
        private Inject.Models.Runtime.Application _Application;

		/// <summary>
		/// Returns the <see cref="Inject.Models.Runtime.Application"/> instance.
		/// </summary>
        public Inject.Models.Runtime.Application Application
        {
            get { return _Application; }
            set
            {
                // Replacing the application does not copy the current Model onto it; only a later
                // Model assignment does.
                if (_Application != value)
                {
                    _Application = value;

                    RaisePropertyChanged(() => Application);
                }
            }
        }

		/// <summary>
		/// Methods
		/// </summary>
        #endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public Solution()
		{
			// Only Application is set here; Manifest, Model and Theme stay null until New or an
			// open fills them.
			Application = new Inject.Models.Runtime.Application() { Name = Resources.NewApplication };
		}

		/// <summary>
		/// Initializes a new <see cref="ISolution"/> instance.
		/// </summary>
		public override void New()
		{
			// Application is assigned before Model so that the Model setter links the new model
			// into the new application.
			Application = new Inject.Models.Runtime.Application() { Name = Resources.NewApplication };
			Manifest = new Manifest() { Name = Resources.NewSolution };
			Model = new Inject.Models.Modeler.Model() { Name = Resources.NewModel };
			Theme = new Inject.Models.Designer.Theme() { Name = Resources.NewTheme };
		}

		/// <summary>
		/// Opens the <see cref="ISolution"/> instance from the toolbox package.
		/// </summary>
		/// <param name="zip">Package to open from.</param>
		protected override void OpenZipFile(ZipFile zip)
		{
			// Entry names must match those written by SaveZipFile, or the loaded properties will
			// not line up.
			ZipFileEntrySerializer helper = new ZipFileEntrySerializer(zip);

			// Application must load first, since the Model setter below writes into it.
			Application = helper.LoadZipEntry<Inject.Models.Runtime.Application>("solution.application");
			Manifest = helper.LoadZipEntry<Manifest>("solution.manifest");
			Model = helper.LoadZipEntry<Inject.Models.Modeler.Model>("solution.model");
			Theme = helper.LoadZipEntry<Inject.Models.Designer.Theme>("solution.theme");
		}

		/// <summary>
		/// Saves the <see cref="ISolution"/> instance to the local toolbox zip package.
		/// </summary>
		/// <param name="zip">Package to save to.</param>
		protected override void SaveZipFile(ZipFile zip)
		{
			// Writes one entry per part under fixed names that OpenZipFile reads back.
			ZipFileEntrySerializer helper = new ZipFileEntrySerializer(zip);

			helper.SaveZipEntry<Inject.Models.Runtime.Application>("solution.application", Application);
			helper.SaveZipEntry<Manifest>("solution.manifest", Manifest);
			helper.SaveZipEntry<Inject.Models.Modeler.Model>("solution.model", Model);
			helper.SaveZipEntry<Inject.Models.Designer.Theme>("solution.theme", Theme);
		}
	}
}
