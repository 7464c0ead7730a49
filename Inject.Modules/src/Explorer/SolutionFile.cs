using System;
using System.ComponentModel.Composition;
using Framework.Application.Infrastructure;
using Inject.Modules.Infrastructure.Integration;
using Inject.Runtime;

namespace Inject.Modules.Explorer
{
    /// <summary>
    /// The solution file as the desktop creates, opens and saves it, in the current unit of work's
    /// solution. A loaded file asks the shell for the view of its solution, the solution tree.
    /// </summary>
    [Export(typeof(IFileService))]
    [ExportMetadata("ContentType", "application/zip")]
    [ExportMetadata("FormatName", "Eety Solution")]
    [ExportMetadata("FormatType", ".eety")]
    [ExportMetadata("Version", "1.0")]
    [ExportMetadata("IsDefault", true)]
    public class SolutionFile : SolutionFileService, IFileService
    {
        public int ModuleID
        {
            get { return (int)ModuleType.Compiler; }
        }

        public Type Dispatch
        {
            get { return typeof(Inject.Modules.Compiler.Presentation.ISolutionTreeViewModel); }
        }

        /// <summary>
        /// The file is written by the first save.
        /// </summary>
        public bool New(string source)
        {
            SolutionLocator.Resolve().New();
            return true;
        }

        public bool Save(string target)
        {
            SolutionLocator.Resolve().Save(target);
            return true;
        }
    }
}
