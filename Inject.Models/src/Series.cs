/*
 * Sequence over a dimension between two bounds. The bounds stay unresolved, and both the length
 * and the enumeration ask the dimension attribute to resolve them each time, so results follow any
 * change in what the bounds depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Exceptions;
using Framework.Converters;

namespace Inject.Models
{
    public class Series<T> : ISeries<T>
    {
        #region Properties
        private IDimensionAttribute<T> Attribute { get { return _Attribute; } }
        private IBound First { get { return _First; } }
        private IBound Last { get { return _Last; } }
        public Type Type { get { return _Type; } }
        /// <summary>
        /// Recomputed through GetSize on each read.
        /// </summary>
        public Int32 Length { get { return Attribute.GetSize(First, Last); } }
        #endregion

        #region Fields
        private readonly IDimensionAttribute<T> _Attribute;
        private readonly IBound _First;
        private readonly IBound _Last;
        private Type _Type;
        #endregion

        #region Constructor
        public Series(IDimensionAttribute<T> attribute, IBound first, IBound last)
        {
            _Attribute = attribute;

            _First = first;
            _Last = last;
            _Type = typeof(T);
        }
        #endregion

        #region Methods
        public IEnumerator<T> GetEnumerator() { return Attribute.GetEnumerator(First, Last); }
        #endregion

        #region IEnumerable
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        #endregion
    }
}
