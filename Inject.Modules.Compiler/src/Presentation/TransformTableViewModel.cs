/*
 * Tree node for a table within a transform phase, built with the table transform factory
 * collection and a TableDescriptor for the table.
 */
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Modeler.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformTableViewModel : TransformModelTreeViewItemModel<Table>
	{
		#region Constructors
		public TransformTableViewModel(TransformPhase phase, Table item, Framework.Presentation.ITreeViewItemModel parent)
			: base(phase, item, new Inject.Runtime.TableTransformFactoryCollectionFactory(), parent, new TableDescriptor(item))
		{
			// The context menu is filled here because the base constructor does not call
			// BuildContextMenu.
			BuildContextMenu();
		}
		#endregion
	}
}
