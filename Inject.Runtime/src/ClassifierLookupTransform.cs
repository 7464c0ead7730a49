/*
 * Copies a value from a lookup table into a property of each row of a classifier's table, pairing
 * rows whose key column in the classifier's table equals the lookup column in the lookup table.
 * CanInvoke gates the work: it needs the property, the lookup, its table, its lookup and output
 * properties, and the lookup item set in the data context. Action reads both item sets from that
 * context and loops over whichever set is not larger. Only the loop over target rows reports
 * missing or duplicated keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class ClassifierLookupTransform : Transform<Classifier>
    {
        /// <summary>
        /// Describes the lookup table, its key (lookup) column and the output column whose value is
        /// copied.
        /// </summary>
        private readonly Lookup _Lookup;
        /// <summary>
        /// Property on the classifier's rows that receives the looked-up value.
        /// </summary>
        private readonly Property _Property;

        private Lookup Lookup { get { return _Lookup; } }

        private Property Property { get { return _Property; } }

        public ClassifierLookupTransform(string label, int priority, Classifier classifier, Lookup lookup, Property property) : base(classifier, label, priority)
        {
            _Lookup = lookup;
            _Property = property; 
        }

        /// <summary>
        /// Does nothing unless arg is an IDataContext&lt;Guid&gt;, because both item sets are
        /// fetched from it.
        /// </summary>
        protected override void Action(Classifier classifier, object sender, object arg)
        {
            IDataContext<Guid> context = arg as IDataContext<Guid>;

            if (context != null)
            {
                // The source rows come from the lookup table; the target rows come from the
                // classifier's own table.
                IItemSet sourceset = context[Lookup.TableUid];
                IItemSet targetset = context[classifier.Uid];
                // targetuid is written, sourceuid is compared on target rows, lookupuid is
                // compared on lookup rows, and outputuid is copied from lookup rows.
                Guid targetuid = Property.Uid;
                Guid sourceuid = Lookup.Property.Uid;
                Guid lookupuid = Lookup.LookupUid;
                Guid outputuid = Lookup.OutputUid;

                // The smaller set drives the loop. For example, 3 lookup rows and 10 target rows
                // take this branch; 10 lookup rows and 3 target rows take the else branch.
                if (sourceset.Count <= targetset.Count)
                {
                    foreach (IItem sourceitem in sourceset)
                    {
                        object value = sourceitem[lookupuid];

                        // Lookup rows with a null key are skipped, so no target row is paired with
                        // them.
                        if (value != null)
                        {
                            List<IItem> targetitems = targetset.Select(i => value.Equals(i[sourceuid])).ToList();

                            foreach (IItem item in targetitems)
                            {
                                // If several lookup rows share a key, each one writes in turn, so
                                // the last one iterated wins. Nothing is reported in this branch.
                                item[targetuid] = sourceitem[outputuid];
                            }
                        }
                    }
                }
                else
                {
                    foreach (IItem targetitem in targetset)
                    {
                        object value = targetitem[sourceuid];

                        // A target row with a null key keeps its current value.
                        if (value != null)
                        {
                            List<IItem> sourceitems = sourceset.Select(i => value.Equals(i[lookupuid])).ToList();

                            // Only a unique match writes. With no match or several matches, the
                            // target value is left untouched and a notice carries the offending
                            // key.
                            if (sourceitems.Count == 1)
                            {
                                targetitem[targetuid] = sourceitems[0][outputuid];
                            }
                            else if (sourceitems.Count == 0)
                            {
                                this.Notice(Target, String.Format(Properties.Resources.LookUpNotFoundMessage, value));
                            }
                            else if (sourceitems.Count > 1)
                            {
                                this.Notice(Target, String.Format(Properties.Resources.LookUpDuplicatedMessage, value));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the objects the lookup needs and the lookup table's item set, not the
        /// classifier's own item set. Any arg that is not an IDataContext&lt;Guid&gt; yields false.
        /// </summary>
        protected override bool CanInvoke(Classifier classifier, object sender, object arg)
        {
            IDataContext<Guid> context = arg as IDataContext<Guid>;

            if (context != null)
            {
                if (Property == null || Lookup == null || Lookup.Table == null || Lookup.LookupProperty == null || Lookup.OutputProperty == null || context[Lookup.TableUid] == null)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
