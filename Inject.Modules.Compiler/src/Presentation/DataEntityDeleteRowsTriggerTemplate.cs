/*
 * Presents a delete-rows trigger on a data entity mapping by wrapping a filter list view model,
 * built eagerly in the constructor. That view model gets the entity found in the mapping's data
 * source and the DataFilter kept in the trigger's "Filters" argument.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Explorer.Presentation;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class DataEntityDeleteRowsTriggerTemplate
		: MappingElementTriggerTemplate<DataEntity, DataEntityMapping>
	{
		#region Fields

		private readonly DataEntityFilterListViewModel _Filters;

		#endregion

		#region Properties

		public IDataEntityFilterListViewModel Filters
		{
			get { return _Filters; }
		}

		#endregion

		#region Constructors

		public DataEntityDeleteRowsTriggerTemplate(MappingElementTrigger<DataEntity, DataEntityMapping> item)
			: base(item)
		{
			_Filters = new DataEntityFilterListViewModel(GetEntity(item.Element as DataEntityMapping), GetFilter(item));
		}

		#endregion

		#region Methods

		private DataFilter GetFilter(MappingElementTrigger<DataEntity, DataEntityMapping> trigger)
		{
			// A missing or wrongly typed "Filters" argument gives a new empty DataFilter, stored
			// back so later reads get the same object.
			var filter = trigger.Arguments["Filters"] as DataFilter;

			if (filter == null)
			{
				filter = new DataFilter();
				trigger.Arguments["Filters"] = filter;
			}

			return filter;
		}

		private DataEntity GetEntity(DataEntityMapping mapping)
		{
			var source = mapping.Source.GetDataSource();

			if (source == null)
				return null;

			// Matches on both entity name and schema; no match yields null, and more than one
			// match makes SingleOrDefault throw.
			return source.Entities.SingleOrDefault(e => e.Identifier == mapping.EntityName && e.Schema == mapping.SchemaName);
		}

		#endregion
	}
}
