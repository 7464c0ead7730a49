namespace Framework.Application.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public sealed class FileServiceLocator : IFileServiceLocator
    {
        /// <summary>
        /// Filled by MEF composition; null until the locator is composed.
        /// </summary>
        [ImportMany(typeof(IFileService))]
        public IEnumerable<Lazy<IFileService, IFileMetaData>> Files { get; set; }
    }
}
