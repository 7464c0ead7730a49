/*
 * Holds a settable sequence of lazily created file services, each paired with IFileMetaData that
 * can be read before the service itself is instantiated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface IFileServiceLocator
    {
        IEnumerable<Lazy<IFileService, IFileMetaData>> Files { get; set; }
    }
}
