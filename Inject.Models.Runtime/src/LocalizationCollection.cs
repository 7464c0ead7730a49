using Framework;
using Framework.Application;
using Framework.Application.Infrastructure;

namespace Inject.Models.Runtime
{
    public class LocalizationCollection : ElementCollection<Application, Localization>
    {
        //------------------------------------------------------------
        // Construction
        //------------------------------------------------------------
        #region Construction
        public LocalizationCollection(Application parent)
          : base(parent) { }

        public LocalizationCollection(Application parent, LocalizationCollection original)
          : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(Application parent, Localization item)
        {
            // Restores the application back-reference, which is not serialized.
            item.Application = parent;
        }

    }


}
