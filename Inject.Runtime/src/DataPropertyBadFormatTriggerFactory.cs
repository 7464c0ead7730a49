/*
 * Shared base for bad-format trigger factories. It holds the argument names, the icon, the task
 * and the event shared by its subclasses, and reads culture and format from a trigger's arguments.
 */
using System.ComponentModel.Composition;
using Inject.Models.Runtime;
using Framework.Application.Data;
using System.Globalization;
using Inject.Runtime.Properties;
using Framework.Converters;
using Framework.Reflection;

namespace Inject.Runtime
{
    public abstract class DataPropertyBadFormatTriggerFactory<TTrigger> : TriggerFactory<TTrigger, DataProperty, DataPropertyMapping>
        where TTrigger : DataPropertyBadFormatTrigger
    {
        public const string Culture = "Culture";
        public const string Format = "Format";
        public const string Default = "Default";
        public const string UseDefault = "UseDefault";

        /// <summary>
        /// Registers the four standard arguments; subclasses that need more use the other
        /// constructor.
        /// </summary>
        protected DataPropertyBadFormatTriggerFactory(string name):base(name, "/Inject.Runtime;component/Assets/Images/trigger-baddate.png", 2, new string[]{Culture, Format, Default, UseDefault},null, TriggerTask.Other, TriggerEvent.After)
        {
            
        }

        /// <summary>
        /// The caller supplies the full argument list, which must include any name that GetCulture,
        /// GetParameter or Create reads.
        /// </summary>
        protected DataPropertyBadFormatTriggerFactory(string name, string[] arguments)
            : base(name, "/Inject.Runtime;component/Assets/Images/trigger-baddate.png", 2, arguments, null, TriggerTask.Other, TriggerEvent.After)
        {

        }

        protected CultureInfo GetCulture(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger)
        {
            object culture = trigger.Arguments[Culture];
            // A null argument gives a null culture. Otherwise the name is resolved to a specific
            // culture (e.g. "fr" gives fr-FR); an unknown name throws CultureNotFoundException.
            return (culture != null) ? CultureInfo.CreateSpecificCulture(culture.ToString()) : null;
        }

        protected object GetParameter(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger)
        {
            // Returned unchanged and used as the converter's format parameter.
            return trigger.Arguments[Format];
        }
    }
}
