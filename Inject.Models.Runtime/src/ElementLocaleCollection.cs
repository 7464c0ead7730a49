using System.Collections.Generic;
using Framework;
using Framework.Application;

namespace Inject.Models.Runtime
{
  public class ElementLocaleCollection : ElementCollection<Localization, ElementLocale>
  {
    //--------------------------------------------------------------------
    // Construction
    //--------------------------------------------------------------------
    #region Construction
    public ElementLocaleCollection(Localization parent)
      : base(parent) { }

    public ElementLocaleCollection(Localization parent, ElementLocaleCollection original)
      : base(parent, original) { }
    #endregion

    //------------------------------------------------------------
    // Implementation
    //------------------------------------------------------------
    protected override void InsertItem(Localization parent, ElementLocale item)
    {
      // Removes the item from its old localization first, so one locale entry is never held by two
      // localizations.
      if (item.Locale != null)
        item.Locale.Elements.Remove(item);

      // Sets the back-reference, which is not serialized and must be restored on insert.
      item.Locale = parent;
    }


  }


}
