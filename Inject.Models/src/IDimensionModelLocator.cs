namespace Inject.Models
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Models are Lazy with metadata, so a model is constructed only when its Value is first read,
    /// while Id and Name stay readable before that.
    /// </summary>
    public interface IDimensionModelLocator
    {
        /// <summary>
        /// Gets a list of available models.
        /// </summary>
        IEnumerable<Lazy<IDimensionModel, IDimensionModelMetaData>> Models { get; set; }
    }
}
