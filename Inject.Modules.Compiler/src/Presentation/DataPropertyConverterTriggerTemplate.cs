/*
 * Base editor template for a property conversion trigger. It stores Culture and Format in the
 * trigger's Arguments and lists the cultures the user can choose. The constructor fixes SourceType
 * and TargetType from the mapping: forward conversion goes from PropertyType to PropertyDataType,
 * and back conversion reverses this. Subclasses override the two empty hooks to react when culture
 * or format changes. ConverterTemplateFactory also uses this class directly when no specialised
 * template fits.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Inject.Models;
    using Inject.Models.Runtime;
    using Inject.Modules.Compiler.Properties;

    public class DataPropertyConverterTriggerTemplate : MappingElementTriggerTemplate<DataProperty, DataPropertyMapping>, IConverterTemplate
    {
        private readonly Type _SourceType;

        public Type SourceType { get { return _SourceType; } }

        private readonly Type _TargetType;

        public Type TargetType { get { return _TargetType; } }

        public string Culture
        {
            get { return Item.Arguments["Culture"] as string; }
            set
            {
                // An unchanged value returns early, so the hook is not called when nothing
                // changed.
                if (value == (Item.Arguments["Culture"] as string)) return;
                Item.Arguments["Culture"] = value;
                RaiseCultureChanged();
            }
        }

        public string Format
        {
            get { return Item.Arguments["Format"] as string; }
            set
            {
                if (value == (Item.Arguments["Format"] as string)) return;
                Item.Arguments["Format"] = value;
                RaiseFormatChanged();
            }
        }

        public IEnumerable<Language> Cultures
        {
            get
            {
                var languages = new List<Language>(Language.GetLanguages());
                // An empty-named entry is put first to stand for the current culture.
                languages.Insert(0, new Language(String.Empty, Resources.CurrentCulture));
                return languages;
            }
        }

        public DataPropertyConverterTriggerTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item)
        {
            // The types are captured once here and are not updated if the mapping changes later.
            if (convertBack)
            {
                _SourceType = ((DataPropertyMapping)Item.Element).PropertyDataType;
                _TargetType = ((DataPropertyMapping)Item.Element).PropertyType;
            }
            else
            {
                _SourceType = ((DataPropertyMapping)Item.Element).PropertyType;
                _TargetType = ((DataPropertyMapping)Item.Element).PropertyDataType;
            }
        }

        /// <summary>
        /// Empty by default. Subclasses override this to refresh culture-dependent lists.
        /// </summary>
        protected virtual void RaiseCultureChanged() { }

        protected virtual void RaiseFormatChanged() { }
    }
}
