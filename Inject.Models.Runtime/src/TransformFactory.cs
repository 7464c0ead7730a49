/*
 * Base transform factory holding descriptive data set once by the protected constructor: the
 * transform type, name, icon, priority, argument names and description. The public parameterless
 * constructor leaves them null or zero. Singleton is true and IsBlocking is false unless a
 * subclass overrides them.
 */
using System;
using System.Linq;

using Framework.Application.Data;
using Framework.Collections;
using Framework.Reflection;

namespace Inject.Models.Runtime
{
    public class TransformFactory : ITransformFactory
    {
        private readonly Type _Type;
        private readonly string _Name;
        private readonly string _Icon;
        private readonly int _Priority;
        private readonly string[] _Arguments;
        private readonly string _Description;

        public string Uid
        {
            // The uid is not stored; each read looks it up on the concrete type's attributes.
            get { return GetUid(); }
        }

        public Type Type
        {
            get { return _Type; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public string Icon
        {
            get { return _Icon; }
        }

        public int Priority
        {
            get { return _Priority; }
        }

        public string[] Arguments
        {
            get { return _Arguments; }
        }

        public string Description
        {
            get { return _Description; }
        }

        public virtual bool Singleton
        {
            get { return true; }
        }

        public virtual bool IsBlocking
        {
            get { return false; }
        }

        protected TransformFactory(Type type, string name, string icon, int priority, string[] arguments, string description)
        {
            _Type = type;
            _Name = name;
            _Icon = icon;
            _Priority = priority;
            _Arguments = arguments;
            _Description = description;
        }

        public TransformFactory()
        {
        }

        private string GetUid()
        {
            // Only ExportMetadata entries named Id count, and SingleOrDefault throws if there is
            // more than one. An absent entry or a null value gives an empty string.
            var uid = AttributeHelper.FindAll<System.ComponentModel.Composition.ExportMetadataAttribute>(GetType(), true).SingleOrDefault(a => a.Name == "Id");
            return uid != null && uid.Value != null ? uid.Value.ToString() : string.Empty;
        }
    }
}
