using Framework.Application.Data;
using System;
using System.Linq;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Turns each source record into one target record per Value mapping, copying the Key
	/// mappings onto every generated record.
	/// </summary>
	public class ClassifierUnpivotTransform : Transform<Classifier>
	{
		private readonly Unpivot _Unpivot;

		private Unpivot Unpivot
		{
			get { return this._Unpivot; }
		}

		public ClassifierUnpivotTransform(String label, Int32 priority, Classifier classifier, Unpivot pivot)
			: base(classifier, label, priority)
		{
			this._Unpivot = pivot;
		}

		protected override void Action(Classifier classifier, Object @sender, Object arg)
		{
			var context = arg as IDataContext<Guid>;

			if (context != null)
			{
				var source = context[Unpivot.FromUid];
				var target = context[Unpivot.ToUid];

				var p1_uid = Unpivot.Pivot.Uid;
				var p2_uid = Unpivot.Value.Uid;

				var mappings = Unpivot.Mapping
					.Where(m => m.Type == UnpivotMappingType.Key)
					.ToArray();

				// The keys are source field uids and the values are the labels written to the
				// pivot field; ToDictionary throws if two Value mappings share a FromUid.
				var unpivoted = Unpivot.Mapping
					.Where(m => m.Type == UnpivotMappingType.Value)
					.ToDictionary(m => m.FromUid, m => (Object) m.Value);

				// With N source records and K value mappings this writes N times K records, for
				// example 10 records and 3 mappings give 30.
				foreach (var item in source)
				{
					foreach (var n in unpivoted)
					{
						var xitem = target.Create();

						foreach (var mapping in mappings)
						{
							xitem[mapping.ToUid] = item[mapping.FromUid];
						}

						xitem[p1_uid] = n.Value;
						xitem[p2_uid] = item[n.Key];

						// Records whose key already exists in the target are updated rather than
						// inserted, so running again does not add duplicates.
						var k = xitem.Key;
						var t = target.Single(k);

						if (t == null)
						{
							target.Insert(xitem);
						}
						else
						{
							target.Update(xitem);
						}
					}
				}
			}
		}

		protected override Boolean CanInvoke(Classifier classifier, Object sender, Object arg)
		{
			var context = arg as IDataContext<Guid>;

			if (context != null)
			{
                if (Unpivot == null || Unpivot.Pivot == null || Unpivot.Value == null)
                    return false;

				var source = context[Unpivot.FromUid];
				var target = context[Unpivot.ToUid];

				if (!(source is ItemSet) || 
					!(target is ItemSet))
					return false;

                if (Unpivot.From == null || Unpivot.To == null)
                    return false;

				// Every mapping needs a source; None mappings are the only ones allowed without
				// a target.
				if (Unpivot.Mapping.Any(a => a.From == null))
					return false;

				if (Unpivot.Mapping.Any(a => a.To == null && a.Type != UnpivotMappingType.None))
					return false;
				
				return true;
			}

			return false;
		}
	}
}
