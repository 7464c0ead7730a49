using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformClassifierViewModel : TransformModelTreeViewItemModel<Classifier>
	{
		#region Constructors
		/// <summary>
		/// Tree node for a class in a transform phase, with its properties and then its tables below.
		/// </summary>
		public TransformClassifierViewModel(TransformPhase phase, Classifier item, Framework.Presentation.ITreeViewItemModel parent)
			: base(phase, item, new Inject.Runtime.ClassifierTransformFactoryCollectionFactory(), parent, new ClassifierDescriptor(item))
		{
			foreach (Property property in item.Properties)
				InsertChild(new TransformPropertyViewModel(phase, property, this));
			foreach (Table table in item.Tables)
				InsertChild(new TransformTableViewModel(phase, table, this));

			BuildContextMenu();
		}
		#endregion
	}
}
