/*
 * Tree node for a model property within a transform phase. It is built with the property transform
 * factory collection and a PropertyDescriptor for the property, and it fills its context menu once
 * the base constructor has run.
 */
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Modeler.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformPropertyViewModel : TransformModelTreeViewItemModel<Property>
	{
		#region Properties
		public override string IconPackUri
		{
			get
			{
				// Key properties show the key icon; all other properties keep the base class's
				// icon.
				if (Item.IsKey)
					return "/Inject.Resources;component/Assets/Images/key_16x16.png";

				return base.IconPackUri;
			}
		}
		#endregion
		#region Constructors
		public TransformPropertyViewModel(TransformPhase phase, Property item, Framework.Presentation.ITreeViewItemModel parent)
			: base(phase, item, new Inject.Runtime.PropertyTransformFactoryCollectionFactory(), parent, new PropertyDescriptor(item))
		{
			BuildContextMenu();
		}
		#endregion
	}
}
