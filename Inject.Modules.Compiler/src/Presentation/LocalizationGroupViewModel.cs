/*
 * Builds the explorer's Localization group node for an application. The node starts expanded and
 * gets one child node per localization. Its context menu offers a command that creates a new
 * localization through LocalizationFactory and inserts its node.
 */
using System.Windows.Input;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Microsoft.Practices.Prism.Commands;
using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Group node listing the application's languages.
	/// </summary>
	public class LocalizationGroupViewModel : SolutionTreeViewItemModel<Application>, IApplicationViewModel
	{
		#region Fields
		private readonly DelegateCommand<object> _AddLocalizationCommand;
		#endregion
		#region Properties
		public override string Name
		{
			get { return "Localization"; }
			// The name is fixed, so setting it has no effect.
			set { }
		}
		public override string IconPackUri
		{
			// This always returns the folder image, rather than the base default that is named
			// after the item's type.
			get { return string.Format("/Inject.Resources;component/Assets/Images/folder_16x16.png", Item.GetType().Name); }
		}
		private ICommand AddLocalizationCommand { get { return _AddLocalizationCommand; } }
		#endregion

		#region Constructors
		public LocalizationGroupViewModel(Application item, ITreeViewItemModel parent)
			: base(item, parent)
		{
			// CanAddLocalization returns true, so the menu item is always enabled.
			_AddLocalizationCommand = new DelegateCommand<object>(OnAddLocalization, CanAddLocalization);

			Expanded = true;

			// Children are added first, then the context menu is built.
			AddChildren();
			BuildContextMenu();
		}
		#endregion
		#region Methods

		private void AddChildren()
		{
			// One node is made per localization, in the collection's own order, with no sorting.
			foreach (Localization item in Item.Localizations)
				InsertChild(new LocalizationViewModel(item, this));
		}

		#endregion

		#region Event Handlers

		protected override void BuildContextMenu()
		{
			// The application is passed as the parameter, but OnAddLocalization reads Item
			// instead.
			ContextMenu.Add(new CommandItem<object>("Add A Language", null, AddLocalizationCommand, Item));

			base.BuildContextMenu();
		}
		private void OnAddLocalization(object parameter)
		{
			// Adds the language node directly. No refresh event is raised, unlike for workflows
			// and mappings.
			InsertChild(new LocalizationViewModel(LocalizationFactory.Create(Item), this));
		}
		private bool CanAddLocalization(object parameter)
		{
			return true;
		}

		#endregion
	}
}
