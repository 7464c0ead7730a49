/*
 * Describes one transform applied to a model element, storing its transform factory as a uid along
 * with named argument values. The factory is resolved through TransformFactoryFactory on first
 * use. When XML is read, QualifiedName turns a factory type name into that uid by instantiating
 * the type. Target and Template are derived on each read from the parent operation and the
 * resolved factory.
 */
using System;
using System.Xml.Serialization;

using Inject.Models.Modeler;
using Framework.Application.Data;
using Framework.Collections;

using Inject.Models.Runtime.Properties;

namespace Inject.Models.Runtime
{
    public class ModelElementOperation<TTarget> : Element<ModelElementOperation<TTarget>> where TTarget : ModelElement<TTarget>
    {
        private readonly StringKeyValueCollection<object> _Arguments;
        /// <summary>
        /// The lazy factory caches its first result, including null when no factory has the uid, so
        /// FactoryUid must be set before Factory is first read.
        /// </summary>
        private readonly Lazy<ITransformFactory<TTarget>> _Factory; 
        private string _QualifiedName;

        public int Priority { get; set; }

        public StringKeyValueCollection<object> Arguments
        {
            get { return _Arguments; }
        }

        [XmlIgnore]
        public ITransformFactory<TTarget> Factory
        {
            get { return _Factory.Value; }
        }

        public string FactoryUid { get; set; }

        [XmlElement("Factory")]
        public string QualifiedName
        {
            // Reading this forces the factory lookup, which throws when FactoryUid is empty. The
            // stored _QualifiedName is returned only when a uid is set but no factory matches it.
            get { return Factory != null ? Factory.GetType().AssemblyQualifiedName : _QualifiedName; }
            set
            {
                try
                {
                    // The name is ignored once a uid is known. Otherwise a type that resolves and
                    // implements the factory interface is created with its parameterless
                    // constructor only to read its Uid. Any other name, or any exception along the
                    // way, stores the name as given.
                    if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(FactoryUid))
                    {
                        Type type = Type.GetType(value);
                        if (type != null && typeof(ITransformFactory<TTarget>).IsAssignableFrom(type))
                        {
                            ITransformFactory<TTarget> factory = Activator.CreateInstance(type) as ITransformFactory<TTarget>;
                            FactoryUid = factory.Uid;
                        }
                        else
                        {
                            _QualifiedName = value;
                        }
                    }
                }
                catch
                {
                    _QualifiedName = value;
                }
            }
        }

        [XmlIgnore]
        public TTarget Target
        {
            // Parent is not serialized, so it must be assigned before Target is read.
            get { return Parent.Target; }
        }

        [XmlIgnore]
        public TransformPhaseOperation<TTarget> Parent { get; set; }

        [XmlIgnore]
        public IModelElementTransformTemplate<TTarget> Template
        {
            get { return Factory.Create(this); }
        }

        /// <summary>
        /// Parent and the stored type name are not copied; the copy resolves its own factory from
        /// the same uid.
        /// </summary>
        protected ModelElementOperation(ModelElementOperation<TTarget> original)
        {
            FactoryUid = original.FactoryUid;
            Priority = original.Priority;
            _Factory = new Lazy<ITransformFactory<TTarget>>(() => Create());
            _Arguments = new StringKeyValueCollection<object>(original.Arguments);
        }

        public ModelElementOperation(ITransformFactory<TTarget> factory)
        {
            FactoryUid = factory.Uid;
            Priority = factory.Priority;
            _Factory = new Lazy<ITransformFactory<TTarget>>(() => Create());
            _Arguments = new StringKeyValueCollection<object>(factory.Arguments);
        }

        public ModelElementOperation()
        {
            _Factory = new Lazy<ITransformFactory<TTarget>>(() => Create());
            _Arguments = new StringKeyValueCollection<object>();
        }

        private ITransformFactory<TTarget> Create()
        {
            if (!string.IsNullOrEmpty(FactoryUid))
            {
                return TransformFactoryFactory.Create<TTarget>(FactoryUid);
            }

            throw new InvalidOperationException(Resources.InvalidTransformfactoryDefinition);
        }

        public Transform<TTarget> Create(TTarget element)
        {
            return Factory.Create(this, element);
        }

        public void UpdateArguments()
        {
            // Adds a null entry for each factory argument name that is missing, and leaves
            // existing and extra keys alone. Example: factory arguments A and B with stored A=5
            // and C=1 give A=5, C=1, B=null.
            foreach (string key in Factory.Arguments)
            {
                if (!Arguments.ContainsKey(key))
                {
                    Arguments[key] = null;
                }
            }
        }

        public TValue GetArgument<TValue>(string key)
        {
            object value = Arguments[key];
            // A non-null value is cast directly, so reading a boxed int as long throws
            // InvalidCastException.
            return value != null ? (TValue) value : default(TValue);
        }

        public void SetArgument<TValue>(string key, TValue value)
        {
            Arguments[key] = value;
        }

        protected override ModelElementOperation<TTarget> DoClone()
        {
            return new ModelElementOperation<TTarget>(this);
        }
    }
}
