/*
 * Root of the model. It holds the dimension, classifier, association and operation collections,
 * each created with this model as owner, and supports deep cloning through a protected copy
 * constructor. ModelExtensions finds an element by Uid by walking the whole model in
 * ModelEnumeration order on every call, so each lookup takes time in proportion to the model's
 * size.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using Framework;
using Framework.Collections;
using Framework.Xml;

namespace Inject.Models.Modeler
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Returns the first element whose Uid matches, or null when none matches; with duplicate
        /// Uids, the one enumerated first wins.
        /// </summary>
        public static IModelElement Find(this Model model, Guid uid)
        {
            foreach (var element in new ModelEnumeration(model))
            {
                if (element.Uid == uid)
                {
                    return element;
                }
            }

            return null;
        }

        /// <summary>
        /// A match of another type yields null, the same as a missing Uid, because the as cast does
        /// not throw.
        /// </summary>
        public static T Find<T>(this Model model, Guid uid) where T : class, IModelElement
        {
            return Find(model, uid) as T;
        }

		/// <summary>
		/// The same search as Find&lt;T&gt;, reduced to a null test.
		/// </summary>
		public static bool Exists<T>(this Model model, Guid uid) where T : class, IModelElement
		{
			return (Find(model, uid) as T) != null;
		}
    }

    public class Model : ModelElement<Model>
    {
        private readonly DimensionCollection        _Dimensions;
        private readonly ClassifierCollection       _Classifiers;
        private readonly AssociationCollection      _Associations;
        private readonly ClassifierOperationCollection     _Operations;

        public string   Version  { get; set; }
        public string   Language { get; set; }

        public DimensionCollection Dimensions   { get { return _Dimensions; } }
        public ClassifierCollection Classifiers { get { return _Classifiers; } }
        public AssociationCollection Associations { get { return _Associations; } }
        public ClassifierOperationCollection Operations { get { return _Operations; } }

        public Model()
        {
            Version = "1.0.0.0";
            Language = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;

            _Dimensions   = new DimensionCollection(this);
            _Classifiers  = new ClassifierCollection(this);
            _Associations = new AssociationCollection(this);
            _Operations   = new ClassifierOperationCollection(this);
        }

        protected Model(Model original) : base(original)
        {
            Version = original.Version;
            Language = original.Language;

            // Each collection copy constructor receives this new model as owner, so the copied
            // collections belong to the clone and not to the original.
            _Dimensions   = new DimensionCollection(this, original.Dimensions);
            _Classifiers  = new ClassifierCollection(this, original.Classifiers);
            _Associations = new AssociationCollection(this, original.Associations);
            _Operations   = new ClassifierOperationCollection(this, original.Operations);
        }

        protected override Model DoClone()
        {
            return new Model(this);
        }
    }
}
