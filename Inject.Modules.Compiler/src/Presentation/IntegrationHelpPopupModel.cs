using System.ComponentModel;
using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The mapping editor's help: the elements selected in its model and data trees.
	/// </summary>
	public class IntegrationHelpPopupModel : ViewModel, IIntegrationHelpPopupModel
	{
		private readonly ITreeViewModel _ModelTree;
		private readonly ITreeViewModel _DataTree;
		private readonly CommandItemCollection<object> _Toolbar = new CommandItemCollection<object>();
		private bool _ShowStartupPopup;

		public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }
		public object SelectedModelElement { get { return _ModelTree.SelectedItem; } }
		public object SelectedDataElement { get { return _DataTree.SelectedItem; } }
		public bool ShowStartupPopup
		{
			get { return _ShowStartupPopup; }
			set
			{
				if (_ShowStartupPopup != value)
				{
					_ShowStartupPopup = value;
					RaisePropertyChanged(() => ShowStartupPopup);
				}
			}
		}

		public IntegrationHelpPopupModel(ITreeViewModel modelTree, ITreeViewModel dataTree)
		{
			_ModelTree = modelTree;
			_DataTree = dataTree;
			// The selections are read from the trees, so their changes are raised here.
			((INotifyPropertyChanged)modelTree).PropertyChanged += (s, e) => RaisePropertyChanged(() => SelectedModelElement);
			((INotifyPropertyChanged)dataTree).PropertyChanged += (s, e) => RaisePropertyChanged(() => SelectedDataElement);
		}
	}
}
