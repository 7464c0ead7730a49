/*
 * Immutable pair of an id and a key, both set once in the constructor and only read afterward.
 */
using System;

namespace Inject.Models
{
    public class DimensionTemplate : IDimensionTemplate
    {
        #region Properties
        public String Id { get { return _Id; } }
        public String Key { get { return _Key; } }
        #endregion

        #region Fields
        private readonly string _Id;
        private readonly string _Key;
        #endregion

        #region Constructor
        public DimensionTemplate(string id, string key)
        {
            _Id = id;
            _Key = key;
        }
        #endregion
    }
}
