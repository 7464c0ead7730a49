namespace Framework.Application.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a generic data element.
    /// </summary>
    public interface IDataElement
    {
        /// <summary>
        /// Gets or sets the name of the database object.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the database object.
        /// </summary>
        string Identifier { get; set; }

        /// <summary>
        /// Returns every trigger of this element, whatever its task or event.
        /// </summary>
        IEnumerable<ITrigger> GetTriggers();

        /// <summary>
        /// Determines if a trigger of task and kind exists.
        /// </summary>

        bool CanInvoke(TriggerTask task, TriggerEvent evt);

        /// <summary>
        /// Invokes triggers of task and kind in order of preference.
        /// </summary>
        void RaiseTriggers(TriggerTask task, TriggerEvent evt, object sender, object arg);
    }
}
