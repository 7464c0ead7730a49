/*
 * Base for a typed, ordered dimension whose members a derived class enumerates and measures.
 * Callers pass IBound pairs, and GetLowerValue and GetUpperValue turn each bound into a concrete
 * T. A bound is either an absolute value, an offset from a start point (Current, First, Last or
 * Default), or an offset from the opposite bound. GetEnumerator, GetSize and GetValue build on
 * that resolution through the abstract GetValue, GetOffset and GetEnumerator overloads. GetSeries
 * wraps a bound pair in a Series that repeats the resolution on each use, and CreateBoundAdapter
 * hands bounds to the optional factory delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Collections;
using Framework.Exceptions;
using Framework.Converters;

namespace Inject.Models
{
    public abstract class DimensionAttribute<T> : IDimensionAttribute<T>
    {
        #region Properties
        public string Id { get { return _Id; } }
        public string Name { get { return _Name; } }
        public Type Type { get { return typeof(T); } }
        public IEnumerable<Type> PropertyTypes { get { return _PropertyTypes; } }
        public IEnumerable<KeyValuePair<string, string>> DisplayFormats { get { return _DisplayFormats; } }
        #endregion

        #region Fields
        private readonly string _Id;
        private readonly string _Name;
        private readonly IEnumerable<Type> _PropertyTypes;
        private readonly Dictionary<string, string> _DisplayFormats;
        /// <summary>
        /// Optional; when it is null, CreateBoundAdapter returns null instead of an adapter.
        /// </summary>
        private readonly Func<IBound, IBoundAdapter> _FactoryDelegate;
        #endregion

        #region Constructor
        protected DimensionAttribute(string id, string name, Func<IBound, IBoundAdapter> factoryDelegate)
        {
            _Id = id;
            _Name = name;
            _FactoryDelegate = factoryDelegate;
            _PropertyTypes = new List<Type>();
            _DisplayFormats = new Dictionary<string, string>();
            // BuildFormats is virtual and called here, so a derived override runs before the
            // derived constructor body and can see only state already set by field initializers or
            // by this constructor.
            BuildFormats(_DisplayFormats);
        }
        #endregion

        #region Abstract
        public abstract Int32 Length { get; }

        public abstract Object Current { get; }
        public abstract Object Default { get; }
        public abstract Object First { get; }
        public abstract Object Last { get; }

        public abstract IEnumerator<T> GetEnumerator();
        protected abstract IEnumerator<T> GetEnumerator(T lower, T upper);
        protected abstract Int32 GetOffset(T lowerIndex, T upperIndex);
        protected abstract T GetValue(StartType startType, Int32 offset);
        protected abstract T GetValue(T value, Int32 offset);
        public abstract String ToString(Object value, String format);
        #endregion

        #region Protected
        protected virtual void BuildFormats(Dictionary<string, string> formats) { }

        public abstract IConverter GetConverter();
        #endregion

        #region IDimensionAttribute<T>
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        #endregion
        #region Methods
        /// <summary>
        /// Maps a StartType to the matching abstract start property and casts it to T; any value
        /// other than Current, First or Last falls back to Default.
        /// </summary>
        protected T GetStartValue(StartType startType)
        {
            switch (startType)
            {
                case StartType.Current:
                    return (T)Current;
                case StartType.First:
                    return (T)First;
                case StartType.Last:
                    return (T)Last;
                default:
                    return (T)Default;
            }
        }

        /// <summary>
        /// Resolves the lower bound to a T. Absolute uses the stored value, Dynamic offsets from
        /// its StartType, and Relative offsets from the upper bound: lower Relative -3 with upper
        /// Absolute u gives GetValue(u, -3). When both bounds are Relative, or no case matches,
        /// default(T) is returned.
        /// </summary>
        private T GetLowerValue(IBound lowerBound, IBound upperBound)
        {
            IBoundChecking.Check<T>(lowerBound, upperBound);

            switch (lowerBound.IndexType)
            {
                case IndexType.Absolute:
                    return (T)lowerBound.Value;
                case IndexType.Dynamic:
                    return GetValue(lowerBound.StartType, (int)lowerBound.Value);
                case IndexType.Relative:
                    switch (upperBound.IndexType)
                    {
                        case IndexType.Absolute:
                            return GetValue((T)upperBound.Value, (int)lowerBound.Value);
                        case IndexType.Dynamic:
                            // The upper bound is resolved from its start point first and the lower
                            // offset is applied to that result; a null Value on either side counts
                            // as offset 0 in this branch only.
                            return GetValue(GetValue(upperBound.StartType, (upperBound.Value == null ? 0 : (int)upperBound.Value)), (lowerBound.Value == null ? 0 : (int)lowerBound.Value));
                    }
                    break;
            }

            return default(T);
        }

        /// <summary>
        /// Mirror of GetLowerValue: a Relative upper bound is an offset applied to the resolved
        /// lower bound, and two Relative bounds give default(T).
        /// </summary>
        private T GetUpperValue(IBound lowerBound, IBound upperBound)
        {
            IBoundChecking.Check<T>(lowerBound, upperBound);

            switch (upperBound.IndexType)
            {
                case IndexType.Absolute:
                    return (T)upperBound.Value;
                case IndexType.Dynamic:
                    return GetValue(upperBound.StartType, (int)upperBound.Value);
                case IndexType.Relative:
                    switch (lowerBound.IndexType)
                    {
                        case IndexType.Absolute:
                            return GetValue((T)lowerBound.Value, (int)upperBound.Value);
                        case IndexType.Dynamic:
                            return GetValue(GetValue(lowerBound.StartType, (lowerBound.Value == null ? 0 : (int)lowerBound.Value)), (upperBound.Value == null ? 0 : (int)upperBound.Value));
                    }
                    break;
            }

            return default(T);
        }

        /// <summary>
        /// Both bounds are resolved before delegating, so the bound check runs once for each side.
        /// </summary>
        public IEnumerator<T> GetEnumerator(IBound lower, IBound upper)
        {
            return GetEnumerator(GetLowerValue(lower, upper), GetUpperValue(lower, upper));
        }

        /// <summary>
        /// Measures the span with GetOffset after resolving each side the same way as GetLowerValue
        /// and GetUpperValue. For example, lower Dynamic(First, 0) with upper Relative 10 computes
        /// start = GetValue(First, 0) and returns GetOffset(start, GetValue(start, 10)). Two
        /// Relative bounds, or an unmatched combination, give 0.
        /// </summary>
        public Int32 GetSize(IBound lowerBound, IBound upperBound)
        {
            IBoundChecking.Check<T>(lowerBound, upperBound);

            switch (lowerBound.IndexType)
            {
                case IndexType.Absolute:
                    switch (upperBound.IndexType)
                    {
                        case IndexType.Absolute:
                            return GetOffset((T)lowerBound.Value, (T)upperBound.Value);
                        case IndexType.Dynamic:
                            return GetOffset((T)lowerBound.Value, GetValue(upperBound.StartType, (int)upperBound.Value));
                        case IndexType.Relative:
                            return GetOffset((T)lowerBound.Value, GetValue((T)lowerBound.Value, (Int32)upperBound.Value));
                    }
                    break;
                case IndexType.Dynamic:
                    switch (upperBound.IndexType)
                    {
                        case IndexType.Absolute:
                            return GetOffset(GetValue(lowerBound.StartType, (int)lowerBound.Value), (T)upperBound.Value);
                        case IndexType.Dynamic:
                            return GetOffset(GetValue(lowerBound.StartType, (int)lowerBound.Value), GetValue(upperBound.StartType, (int)upperBound.Value));
                        case IndexType.Relative:
                            // Resolved once and reused for both arguments, so the relative end is
                            // measured from the same start value.
                            T offsetValue = GetValue(lowerBound.StartType, (lowerBound.Value == null ? 0 : (int)lowerBound.Value));
                            return GetOffset(offsetValue, GetValue(offsetValue, (int)upperBound.Value));
                    }
                    break;
                case IndexType.Relative:
                    switch (upperBound.IndexType)
                    {
                        case IndexType.Absolute:
                            return GetOffset(GetValue((T)upperBound.Value, (Int32)lowerBound.Value), (T)upperBound.Value);
                        case IndexType.Dynamic:
                            T offsetValue = GetValue(upperBound.StartType, (upperBound.Value == null ? 0 : (int)upperBound.Value));
                            return GetOffset(GetValue(offsetValue, (int)lowerBound.Value), offsetValue);
                        case IndexType.Relative:
                            return 0;
                    }
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Resolves one bound against its Opposite, choosing the lower or upper rule from
        /// BoundType, and boxes the T; a null bound or a null Value yields null before any
        /// checking.
        /// </summary>
        public Object GetValue(IBound bound)
        {
            if (bound == null || bound.Value == null)
                return null;

            if (bound.BoundType == BoundType.Lower)
                return GetLowerValue(bound, bound.Opposite);
            else
                return GetUpperValue(bound.Opposite, bound);
        }

        /// <summary>
        /// The Series keeps the unresolved bounds, so its length and members are computed again on
        /// every access rather than fixed here.
        /// </summary>
        public ISeries GetSeries(IBound lower, IBound upper)
        {
            return new Series<T>(this, lower, upper);
        }

        public IBoundAdapter CreateBoundAdapter(IBound bound)
        {
            if(_FactoryDelegate != null)
                return _FactoryDelegate(bound);
            return null;
        }

        #endregion
    }
}
