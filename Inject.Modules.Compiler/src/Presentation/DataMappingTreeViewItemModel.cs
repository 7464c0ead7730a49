using System;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Extensions;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Node of the mapping tree: a source, entity or property mapping, named after the model
	/// element it maps, with its triggers while extracting and while loading. The tree hands on
	/// what differs by element: the data element's name, the checks and the trigger factories.
	/// </summary>
	public class DataMappingTreeViewItemModel<TTarget, TMapping> : ElementViewModel<TMapping>, IDataMappingTreeViewItemModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>, new()
	{
		#region Fields
		private readonly DataMapping _Mapping;
		private readonly Func<TMapping, string> _MappingName;
		private readonly Func<TMapping, bool> _IsMatching;
		private readonly Func<TMapping, DataMappingFilter, bool> _Satisfy;
		private readonly ICommand _RemapCommand;
		private readonly DataMappingPhaseViewModel<TTarget, TMapping> _Extract;
		private readonly DataMappingPhaseViewModel<TTarget, TMapping> _Load;
		#endregion
		#region Properties
		public override string IconPackUri
		{
			get { return "/Inject.Resources;component/Assets/Images/{0}_16x16.png".FormatWith(Item.GetType().Name); }
		}
		/// <summary>
		/// The mapped element, which the tree's commands change.
		/// </summary>
		public new TMapping Item { get { return base.Item; } }
		public string MappingName { get { return _MappingName(Item); } }
		public bool Triggered { get { return Item.Triggers.Count > 0; } }
		public bool ReadMode { get { return _Mapping.ReadMode; } }
		public bool WriteMode { get { return _Mapping.WriteMode; } }
		public bool IsMatching { get { return _IsMatching(Item); } }
		public ICommand RemapCommand { get { return _RemapCommand; } }
		public IDataMappingPhaseViewModel<TTarget, TMapping> Extract { get { return _Extract; } }
		public IDataMappingPhaseViewModel<TTarget, TMapping> Load { get { return _Load; } }
		#endregion
		#region Constructors
		/// <summary>
		/// The extract phase offers the triggers of a read (Select), the load phase those of a
		/// write (Save).
		/// </summary>
		public DataMappingTreeViewItemModel(TMapping item, ITreeViewItemModel parent, DataMapping mapping, Func<TMapping, string> mappingName,
			Func<TMapping, bool> isMatching, Func<TMapping, DataMappingFilter, bool> satisfy, ICommand remapCommand,
			IDataMappingTriggerFactoryCollectionFactory<TTarget, TMapping> factories, Func<ITriggerFactory<TTarget, TMapping>, MappingElementTrigger<TTarget, TMapping>> create)
			: base(item, parent, null, null)
		{
			_Mapping = mapping;
			_MappingName = mappingName;
			_IsMatching = isMatching;
			_Satisfy = satisfy;
			_RemapCommand = remapCommand;
			_Extract = new DataMappingPhaseViewModel<TTarget, TMapping>(TriggerTask.Select, item, factories, create);
			_Load = new DataMappingPhaseViewModel<TTarget, TMapping>(TriggerTask.Save, item, factories, create);
		}
		#endregion
		#region Methods
		public bool Satisfy(DataMappingFilter filter)
		{
			return _Satisfy(Item, filter);
		}
		#endregion
	}
}
