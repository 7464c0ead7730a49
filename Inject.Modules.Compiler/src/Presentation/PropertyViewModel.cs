/*
 * Tree node for a property: it shows a key icon for key properties, and its model, entity and
 * classifier come from the property's owning classifier.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Presentation;
using Framework.Interactivity;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Explorer.Presentation;
using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    ///<summary>Manages the dispayed properties of a property</summary>
    public class PropertyViewModel : ValueViewModel<Property>
    {
        public PropertyViewModel(Property item, ITreeViewItemModel parent) : base(item, parent) { }
        public override string IconPackUri
        {
            get
            {
                // Non-key properties fall back to whatever icon the base class supplies.
                return Item.IsKey ?
                    "/Inject.Resources;component/Assets/Images/key_16x16.png"
                    :
                    base.IconPackUri;
            }
        }
        public override Guid ModelUid { get { return Item.Classifier.Model.Uid; } }
        /// <summary>
        /// Returns the classifier's id rather than one for the property, so the node reports the
        /// entity the property belongs to.
        /// </summary>
        public override Guid EntityUid { get { return Item.Classifier.Uid; } }
        public override IModelClassifier Classifier { get { return Item.Classifier; } }
        /// <summary>
        /// The descriptor wraps the property itself, not its classifier.
        /// </summary>
        protected override Inject.Modules.Infrastructure.Integration.IElementDescriptor CreateDescriptor() { return new PropertyDescriptor(Item); }
    }
}
