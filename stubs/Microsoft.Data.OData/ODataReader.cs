// Stand-in for Microsoft.Data.OData 5.x (not served here): a feed reader in 5.x terms over the
// served Microsoft.OData.Core 7.x resource set reader.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.OData.Edm;
using V7 = Microsoft.OData;

namespace Microsoft.Data.OData
{
    public enum ODataReaderState
    {
        Start,
        FeedStart,
        FeedEnd,
        EntryStart,
        EntryEnd,
        NavigationLinkStart,
        NavigationLinkEnd,
        Exception,
        Completed
    }

    public abstract class ODataReader
    {
        public abstract ODataReaderState State { get; }

        public abstract ODataItem Item { get; }

        public abstract bool Read();
    }

    internal sealed class FeedReaderAdapter : ODataReader
    {
        private readonly V7.ODataReader _Reader;
        private readonly V7.Edm.IEdmModel _Model;
        private readonly Stack<IEdmStructuredType> _Types = new Stack<IEdmStructuredType>();
        private ODataReaderState _State = ODataReaderState.Start;
        private ODataItem _Item;

        public FeedReaderAdapter(V7.ODataReader reader, V7.Edm.IEdmModel model)
        {
            _Reader = reader;
            _Model = model;
        }

        public override ODataReaderState State
        {
            get { return _State; }
        }

        public override ODataItem Item
        {
            get { return _Item; }
        }

        public override bool Read()
        {
            // 7.x states that 5.x did not have (primitives, streams, deltas) are passed over, and so
            // are complex values, which 7.x reads as nested resources but 5.x did not read as entries.
            while (_Reader.Read())
            {
                if (_Reader.State == V7.ODataReaderState.ResourceStart)
                {
                    var resource = _Reader.Item as V7.ODataResource;
                    _Types.Push(resource == null || _Model == null ? null : _Model.FindType(resource.TypeName) as IEdmStructuredType);
                }
                else if (_Reader.State == V7.ODataReaderState.ResourceEnd)
                {
                    _Types.Pop();
                }
                else if (_Reader.State == V7.ODataReaderState.NestedResourceInfoStart && !IsNavigation())
                {
                    Skip();
                    continue;
                }
                ODataReaderState? state = Convert(_Reader.State);
                if (state.HasValue)
                {
                    _State = state.Value;
                    _Item = Convert(_Reader.Item);
                    return true;
                }
            }
            _State = _Reader.State == V7.ODataReaderState.Exception ? ODataReaderState.Exception : ODataReaderState.Completed;
            _Item = null;
            return false;
        }

        private bool IsNavigation()
        {
            var type = _Types.Count == 0 ? null : _Types.Peek();
            return type == null || type.FindProperty(((V7.ODataNestedResourceInfo)_Reader.Item).Name) is IEdmNavigationProperty;
        }

        private void Skip()
        {
            for (var depth = 1; depth > 0 && _Reader.Read();)
            {
                if (_Reader.State == V7.ODataReaderState.NestedResourceInfoStart)
                {
                    depth++;
                }
                else if (_Reader.State == V7.ODataReaderState.NestedResourceInfoEnd)
                {
                    depth--;
                }
            }
        }

        private static ODataReaderState? Convert(V7.ODataReaderState state)
        {
            switch (state)
            {
                case V7.ODataReaderState.ResourceSetStart:
                    return ODataReaderState.FeedStart;
                case V7.ODataReaderState.ResourceSetEnd:
                    return ODataReaderState.FeedEnd;
                case V7.ODataReaderState.ResourceStart:
                    return ODataReaderState.EntryStart;
                case V7.ODataReaderState.ResourceEnd:
                    return ODataReaderState.EntryEnd;
                case V7.ODataReaderState.NestedResourceInfoStart:
                    return ODataReaderState.NavigationLinkStart;
                case V7.ODataReaderState.NestedResourceInfoEnd:
                    return ODataReaderState.NavigationLinkEnd;
                case V7.ODataReaderState.Exception:
                    return ODataReaderState.Exception;
                case V7.ODataReaderState.Completed:
                    return ODataReaderState.Completed;
                default:
                    return null;
            }
        }

        private static ODataItem Convert(V7.ODataItem item)
        {
            var resource = item as V7.ODataResource;
            if (resource != null)
            {
                return new ODataEntry
                {
                    Properties = resource.Properties
                        .Select(p => new ODataProperty { Name = p.Name, Value = Convert(p.Value) })
                        .ToList()
                };
            }
            var resourceSet = item as V7.ODataResourceSet;
            if (resourceSet != null)
            {
                return new ODataFeed { NextPageLink = resourceSet.NextPageLink };
            }
            return null;
        }

        private static object Convert(object value)
        {
            // 7.x has its own Date and TimeOfDay and wraps enum and untyped values; 5.x handed on
            // DateTime, TimeSpan and plain values.
            if (value is Date)
            {
                return (DateTime)(Date)value;
            }
            if (value is TimeOfDay)
            {
                return (TimeSpan)(TimeOfDay)value;
            }
            var enumValue = value as V7.ODataEnumValue;
            if (enumValue != null)
            {
                return enumValue.Value;
            }
            var untyped = value as V7.ODataUntypedValue;
            return untyped != null ? untyped.RawValue : value;
        }
    }
}
