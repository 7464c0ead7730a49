using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// The help menu. No help command exists, so its list starts empty.
    /// </summary>
    public class HelpViewModel : ViewModel, IHelpViewModel
    {
        private readonly CommandItemCollection<object> _Commands = new CommandItemCollection<object>();

        public CommandItemCollection<object> Commands
        {
            get { return _Commands; }
        }
    }
}
