using Framework;
using Framework.Application;
using Framework.Application.Infrastructure;

namespace Inject.Models.Runtime
{
    public class ProviderCollection : ElementCollection<Application, Provider>
    {
        //------------------------------------------------------------
        // Construction
        //------------------------------------------------------------
        #region Construction
        public ProviderCollection(Application parent)
            : base(parent) { }

        public ProviderCollection(Application parent, ProviderCollection original)
            : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(Application parent, Provider item)
        {
            // Sets the application back-reference on insert.
            item.Application = parent;
        }

    }


}
