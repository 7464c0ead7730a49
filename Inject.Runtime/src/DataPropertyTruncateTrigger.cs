/*
 * Preprocessing trigger, run Before, that shortens a string property value longer than the
 * property's declared size. A notice is posted with the type name, the original length and the
 * original value.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Framework.Application.Infrastructure;

namespace Inject.Runtime
{
    public class DataPropertyTruncateTrigger : Trigger<DataProperty>
    {
        public DataPropertyTruncateTrigger(String label, Int32 priority, DataProperty property) : base(property, TriggerTask.PreProcess, TriggerEvent.Before, label, priority)
        {
        }

        protected override void Action(DataProperty property, Object sender, Object arg)
        {
            // Any arg that is not an IItem is ignored.
            IItem item = arg as IItem;

            if (item != null)
            {
                string value = item[property.PropertyUid] as string;

                // Null, empty and non-string values are skipped. For example, with Size 10, a
                // 14-character value triggers a notice and keeps its first 10 characters.
                if (!String.IsNullOrEmpty(value) && value.Length > property.TypeInfo.Size)
                {
                    // The notice is posted before the overwrite, so it reports the untruncated
                    // value.
                    this.Notice(Target, String.Format(Properties.Resources.PropertyTruncateNotice, property.PropertyType.Name, value.Length, value));
                    item[property.PropertyUid] = value.Substring(0, property.TypeInfo.Size);
                }
            }
        }
    }
}
