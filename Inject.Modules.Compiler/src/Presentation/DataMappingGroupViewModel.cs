/*
 * Shows an application's data mappings as one group node in the solution tree and lets the user
 * add or import mappings from its context menu. The constructor builds the two commands, inserts a
 * child node for each existing mapping and then fills the context menu, which holds the commands.
 * Adding creates a mapping through DataMappingFactory, opens its editor and inserts its node.
 * Importing opens another solution file, lets the user pick mappings from its application, copies
 * them into this application and adds nodes for the ones not yet shown. Both paths end by raising
 * RefreshRequestEvent with the application.
 */
using System.Linq;
using System.Windows.Input;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Compiler.Properties;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Microsoft.Win32;
using Framework.Application.Infrastructure;
using Framework.Interactivity;
using Framework.Presentation;
using Framework.Events;

namespace Inject.Modules.Compiler.Presentation
{
	public class DataMappingGroupViewModel : SolutionTreeViewItemModel<Application>, IApplicationViewModel
	{
		#region Fields
		private readonly DelegateCommand<MappingType?> _AddMappingCommand;
		private readonly DelegateCommand<object> _ImportMappingCommand;
		#endregion
		#region Properties
		public override string Name
		{
			get { return Resources.DataMappingGroupName; }
			// The setter ignores its value, so the group's label always comes from the resources
			// and cannot be renamed.
			set { }
		}
		public override string IconPackUri
		{
			get { return "/Inject.Modules.Compiler;component/Assets/Images/mapping-group_16x16.png"; }
		}
		private ICommand AddMappingCommand { get { return _AddMappingCommand; } }
		private ICommand ImportMappingCommand { get { return _ImportMappingCommand; } }
		#endregion

		#region Constructors
		public DataMappingGroupViewModel(Application item, ITreeViewItemModel parent)
			: base(item, parent)
		{
			// The menu items pass a MappingType; null does nothing.
			_AddMappingCommand = new DelegateCommand<MappingType?>(OnAddMapping, (i) => true);
			_ImportMappingCommand = new DelegateCommand<object>(OnImportMapping, (o) => true);

			// The group starts expanded, so its mappings are visible as soon as the node is built.
			Expanded = true;

			InsertChildren();
			// The menu items take the command instances, so the commands must be assigned above
			// before this call.
			BuildContextMenu();
		}
		#endregion
		#region Methods

		private void InsertChildren()
		{
			// Mappings are ordered by ReadMode, highest first, then by Name ascending; two
			// mappings with the same ReadMode named "B" and "A" appear as A, then B.
			var children = from mapping in Item.Mappings
						   orderby mapping.ReadMode descending, mapping.Name
						   select mapping;

			foreach (var item in children.ToList())
				InsertChild(new DataMappingItemModel(item, this));
		}

		#endregion

		#region Event Handlers

		protected override void BuildContextMenu()
		{
			ContextMenu.Add(new SplitCommandItem<object>(Resources.AddMappingCommand, "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-datamapping_16x16.png", null, null, new CommandItem<object>[]
				{
					new CommandItem<object>(Resources.AddExtractMappingCommand, null, AddMappingCommand, MappingType.Extract),
					new CommandItem<object>(Resources.AddLoadMappingCommand, null, AddMappingCommand, MappingType.Load),
					new CommandItem<object>(Resources.AddDualMappingCommand, null, AddMappingCommand, MappingType.Dual)
				}));
			// The cast gives the null entry the collection's element type; the null entry sits
			// between the add group and the import item.
			ContextMenu.Add((CommandItem<object>)null);
			// Item is passed as the parameter, but OnImportMapping ignores its parameter and uses
			// Item directly.
			ContextMenu.Add(new CommandItem<object>(Resources.ImportMappingCommand, null, ImportMappingCommand, Item));

			// The base method is empty, so the menu holds only the entries added above, in that
			// order.
			base.BuildContextMenu();
		}
		private void OnAddMapping(MappingType? parameter)
		{
			if (parameter != null)
			{
				// The factory builds a mapping of the chosen type inside Item, and the new node
				// wraps it.
				DataMappingItemModel model = new DataMappingItemModel(DataMappingFactory.Create(Item, (MappingType)parameter), this);

				// The editor view opens through the event aggregator before the node joins the
				// tree.
				model.OpenView(ServiceLocator.Current.GetInstance<IEventAggregator>());
				InsertChild(model);

				// Listeners get the owning application as the changed object, so they can refresh
				// views built from it.
				RefreshRequestEvent.RaiseEvent(Item);
			}
		}
		private void OnImportMapping(object parameter)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			// The file extension and filters come from the module's file dialog parameters for an
			// Open request.
			Framework.Application.Infrastructure.IFileDialogParams fileDialogParams = new Framework.Application.Infrastructure.ModuleFileDialogParams(FileRequestType.Open);
			dialog.DefaultExt = fileDialogParams.DefaultExt;
			dialog.Filter = fileDialogParams.Filters;

			dialog.CheckFileExists = true;

			// ShowDialog returns a nullable bool; GetValueOrDefault treats null as false, so only
			// a confirmed dialog continues.
			if (dialog.ShowDialog().GetValueOrDefault())
			{
				// The chosen file is loaded into a separate Solution; its application is the
				// import source, and Item is the target.
				Inject.Runtime.Solution solution = new Inject.Runtime.Solution();
				solution.Open(dialog.FileName);

				DataMappingImportListModel model = new DataMappingImportListModel(Item, solution.Application);
				DataMappingImportView view = new DataMappingImportView(model);

				// Mappings are copied only if the import dialog is confirmed; cancelling leaves
				// Item and the tree unchanged.
				if (view.ShowDialog().GetValueOrDefault())
				{
					foreach (DataMapping item in model.ToImport)
						DataMappingFactory.Import(item, Item);

					// The imported mappings are the ones the tree doesn't show yet.
					foreach (DataMapping item in Item.Mappings.Where(m => !Children.OfType<DataMappingItemModel>().Any(c => c.Uid == m.Uid)).ToList())
						InsertChild(new DataMappingItemModel(item, this));

					RefreshRequestEvent.RaiseEvent(Item);
				}
			}
		}
		#endregion
	}
}
