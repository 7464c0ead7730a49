/*
 * Pane model for one transform phase: the title comes from the phase's name, the icon is fixed,
 * and the model tree is built for the same phase. The toolbar is a collection that BuildToolbar
 * creates and returns with no entries.
 */
using Framework.Interactivity;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformPhasePaneModel : DynamicObjectViewModel<TransformPhase>, ITransformPhasePaneModel
	{
		#region Fields
		private readonly CommandItemCollection<object> _Toolbar;
		private readonly TransformModelTreeViewModel _ModelTreeView;
		#endregion
		#region Properties
		public string Title
		{
			get { return Item.Name; }
		}
		public string IconPackUri
		{
			get { return "/Inject.Resources;component/Assets/Images/transformphase_16x16.png"; }
		}
		public CommandItemCollection<object> Toolbar
		{
			get { return _Toolbar; }
		}
		public ITransformModelTreeViewModel ModelTreeView
		{
			get { return _ModelTreeView; }
		}
		#endregion
		#region Constructors
		public TransformPhasePaneModel(TransformPhase item)
			: base(item)
		{
			// The tree is built once for this phase and is exposed through ModelTreeView.
			_ModelTreeView = new TransformModelTreeViewModel(item);
			_Toolbar = BuildToolbar();
		}
		/// <summary>
		/// No entries are added, so the toolbar collection returned here is empty.
		/// </summary>
		private CommandItemCollection<object> BuildToolbar()
		{
			CommandItemCollection<object> toolbar = new CommandItemCollection<object>();

			return toolbar;
		}
		#endregion
	}
}
