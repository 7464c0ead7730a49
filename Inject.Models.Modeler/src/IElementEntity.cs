/*
 * Contracts for model elements that link two other elements by Guid, and for elements that carry a
 * typed, formatted value. The generic relationship interface adds the resolved From and To targets
 * alongside the raw FromUid and ToUid.
 */
using System;
using Framework;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public interface IRelationshipElement : IModelElement
    {
        Guid FromUid
        {
            get;
            set;
        }
        Guid ToUid
        {
            get;
            set;
        }
    }

    public interface IRelationshipElement<TRelationship,TTarget> : IModelElement<TRelationship>,IRelationshipElement
        where TRelationship : IRelationshipElement
        where TTarget : IModelElement
    {
        /// <summary>
        /// Typed endpoints that correspond to the stored FromUid and ToUid.
        /// </summary>
        TTarget From { get; }
        TTarget To { get; }
    }

    public interface IValue : IModelElement
    {
        ValueType ValueType { get; }
        DataType DataType { get; set; }
        FormatStyle FormatStyle { get; set; }
        string FormatString { get; set; }
    }
}
