using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    /// <summary>
    /// In-memory data of a workflow run: one item set per mapped model classifier, keyed by the
    /// classifier uid, whose items are keyed by the classifier's key properties.
    /// </summary>
    public class DataContext : DataSet<Guid>, IDataContext<Guid>
    {
        /// <summary>
        /// Adds a set for every entity of the mapping's sources; a classifier already present keeps
        /// its set. A classifier with no key property is keyed by all its properties.
        /// </summary>
        public void Add(PhaseMapping mapping)
        {
            var dataMapping = mapping.Mapping;
            if (dataMapping == null)
                return;

            foreach (var source in dataMapping.Sources)
                foreach (var entity in source.Entities)
                {
                    var classifier = dataMapping.Application.Model.Find<Classifier>(entity.EntityUid);
                    var keys = classifier.GetKeys();
                    this[entity.EntityUid] = new ItemSet(entity.EntityUid, keys.Length > 0 ? keys : classifier.Properties.Select(p => p.Uid).ToArray());
                }
        }

        public IDataContext Clone()
        {
            var result = new DataContext();
            foreach (KeyValuePair<Guid, IItemSet> set in Sets)
                result[set.Key] = set.Value.Clone();
            return result;
        }

        private IQueryable<IItemSet> AsQueryable()
        {
            return Sets.Values.AsQueryable();
        }

        public Type ElementType
        {
            get { return AsQueryable().ElementType; }
        }

        public Expression Expression
        {
            get { return AsQueryable().Expression; }
        }

        public IQueryProvider Provider
        {
            get { return AsQueryable().Provider; }
        }
    }
}
