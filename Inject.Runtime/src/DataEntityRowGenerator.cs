/*
 * Appends generated rows to the item set that a data context holds for one entity. A generator is
 * chosen once for each property and then used for every new row. Properties with no generator get
 * their type's default value. All rows are built first and then added to the set in a single call.
 */
#region

using System;
using Framework.Application.Data;
using Framework.Randomizers;
using Framework.Reflection;
using Inject.Models.Runtime;

#endregion

namespace Inject.Runtime
{
    public sealed class DataEntityRowGenerator
    {
		#region Properties

		private readonly IDataEntity _Entity;

	    private readonly IDataContext<Guid> _Context;

        private IDataEntity Entity
	    {
			get { return _Entity; }
	    }

        private IDataContext<Guid> Context
	    {
	        get { return _Context; }
	    }

	    #endregion

		#region Constructors

		public DataEntityRowGenerator(IDataEntity entity, IDataContext<Guid> context)
	    {
	        _Entity = entity;
	        _Context = context;
	    }
		#endregion

		#region Methods

		/// <summary>
		/// Returns one generator per property, in the order of GetProperties, or null where the
		/// property should take its default.
		/// </summary>
		private IGenerator[] Create(IDataEntity entity, IItemSet set, bool random, bool autoIncrement)
        {
            var properties = Entity.GetProperties();
            var size = properties.Count;

            var result = new IGenerator[size];
            
            for (var i = 0; i < size; i++)
            {
                var p = properties[i] as DataProperty;
                if (p.IsPrimaryKey)
                {
                    // Integer auto-increment keys count up from the largest key already in the
                    // set. A key that is not auto-increment or not an integer gets random values,
                    // and so does any key when autoIncrement is false.
                    if (p.AutoIncrement && p.PropertyType.IsInteger() && autoIncrement != false)
                    {
                        result[i] = new IntegerIncrement(p.PropertyType, this.GetMaxKey(set, p.PropertyUid) + 1);
                    }
                    else
                    {
                        // The size passed on is capped at 10: a size of 25 becomes 10, and a size
                        // of 4 stays 4.
                        result[i] = RandomizerFactory.Create(p.PropertyType, p.TypeInfo.Size > 10 ? 10 : p.TypeInfo.Size, new DateTime(2000, 1, 1));
                    }
                }
                else if (random)
                {
                    // Non-key properties get random values only when random is true; otherwise
                    // their slot stays null.
                    result[i] = RandomizerFactory.Create(p.PropertyType, p.TypeInfo.Size > 10 ? 10 : p.TypeInfo.Size, new DateTime(2000, 1, 1));
                }
            }

            return result;
        }

	    public void AddRows(int nrows, bool random, bool autoIncrement)
	    {
            var properties = Entity.GetProperties();
            var size = properties.Count;
            var set = Context[Entity.EntityUid];

            // Generators are built once for all nrows rows. With existing keys 3, 7 and 5, the
            // first new key is 8, and later rows continue from the same generator.
            var generator = Create(Entity, set, random, autoIncrement);

            // Rows are collected in an array first so that the set receives them all in one Add
            // call.
            var items = new IItem[nrows];
            for (var i = 0; i < nrows; i++)
            {
                var item = set.Create();
                for (var j = 0; j < size; j++)
                {
                    if (generator[j] != null)
                    {
                        item[properties[j].PropertyUid] = generator[j].Generate();
                    }
                    else
                    {
                        item[properties[j].PropertyUid] = properties[j].PropertyType.GetDefault();
                    }
                }
                items[i] = item; 
            }

            set.Add(items, ContextAggregation.Union, ContextConflict.Exception);
        }

        private int GetMaxKey(IItemSet set, Guid index)
        {
            // The property uid is mapped through the set to the index used to read each item's
            // key.
            var dropIndex = set[index];

            // Starts at 0, so an empty set or only negative keys start the increment from 1.
            var result = 0;
            foreach (var item in set)
            {
                // A null key is skipped. A non-null key outside the int range makes
                // Convert.ToInt32 throw OverflowException.
                var n = item[dropIndex];

                if (n != null)
                {
                    // Stored keys may be any integer type, so they are converted rather than unboxed.
                    var i = Convert.ToInt32(n);
                    if (i > result)
                    {
                        result = i;
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
