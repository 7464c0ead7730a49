/*
 * Pairs a culture code with its display name, and lists every culture known to the runtime sorted
 * by display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Inject.Models
{
    public class Language
    {
        #region Static
        private static IEnumerable<Language> _Languages;
        #endregion
        #region Properties
        public String Code { get; set; }
        public String Name { get; set; }
        #endregion
        #region Constructor
        public Language(String code, String name)
        {
            Code = code;
            Name = name;
        }
        #endregion

        #region Methods
        public static IEnumerable<Language> GetLanguages()
        {
            // The cached sequence is a deferred query, so each enumeration reads the cultures
            // again and creates new Language objects.
            if (_Languages == null)
                _Languages = CultureInfo.GetCultures(CultureTypes.AllCultures).OrderBy(c => c.DisplayName).Select(c => new Language(c.Name, c.DisplayName));

            return _Languages;
        }

        public static Language GetCurrent()
        {
            // Uses the three-letter ISO language name as the code, while GetLanguages uses culture
            // names.
            return new Language(CultureInfo.CurrentCulture.ThreeLetterISOLanguageName, CultureInfo.CurrentCulture.DisplayName);
        }
        #endregion
        #region Override
        public override String ToString() { return Name; }
        public override int GetHashCode()
        {
            // Hashes by Code when it is present and falls back to reference hashing otherwise.
            if (!string.IsNullOrEmpty(Code))
                return Code.GetHashCode();

            return base.GetHashCode();
        }
        #endregion
    }
}
