using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Inject.Providers.FixedLength.Properties
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Inject.Providers.FixedLength.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string CreateEmptyFile
		{
			get { return ResourceManager.GetString("CreateEmptyFile", resourceCulture); }
		}

		internal static string CurrentCulture
		{
			get { return ResourceManager.GetString("CurrentCulture", resourceCulture); }
		}

		internal static string DialogTitle
		{
			get { return ResourceManager.GetString("DialogTitle", resourceCulture); }
		}

		internal static string FileFilterName
		{
			get { return ResourceManager.GetString("FileFilterName", resourceCulture); }
		}

		internal static string WizardColumnsPage
		{
			get { return ResourceManager.GetString("WizardColumnsPage", resourceCulture); }
		}

		internal static string WizardFilePage
		{
			get { return ResourceManager.GetString("WizardFilePage", resourceCulture); }
		}
	}
}
