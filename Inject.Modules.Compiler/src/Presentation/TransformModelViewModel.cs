/*
 * Root node of a transform phase's tree: it wraps the application's model and shows one child per
 * classifier. An AutoRefreshObserver rebuilds the children when a refresh concerns this model.
 */
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Modeler.Integration;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformModelViewModel : TransformModelTreeViewItemModel<Model>
	{
		#region Fields
		private readonly AutoRefreshObserver _Refresh;
		#endregion
		#region Properties
		private AutoRefreshObserver Refresh { get { return _Refresh; } }
		#endregion
		#region Constructors
		public TransformModelViewModel(TransformPhase phase)
			: base(phase, phase.Workflow.Application.Model, new ModelTransformFactoryCollectionFactory(), null, new ModelDescriptor(phase.Workflow.Application.Model))
		{
			// The predicate limits rebuilds to refreshes whose object is this node's model.
			_Refresh = new AutoRefreshObserver(() => InsertChildren(phase), o => o == Item, true);

			InsertChildren(phase);
			BuildContextMenu();
		}
		private void InsertChildren(TransformPhase phase)
		{
			// Existing children are cleared first, so a rebuild replaces nodes instead of adding
			// duplicates.
			if (Children.Count > 0)
				Children.Clear();

			foreach (Classifier classifier in Item.Classifiers)
				InsertChild(new TransformClassifierViewModel(phase, classifier, this));

			Expanded = true;
		}
		#endregion
	}
}
