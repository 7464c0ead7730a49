/*
 * A service the application starts with an ApplicationServiceContext and later stops.
 */
using System.ComponentModel.Composition;
using Framework.Service;

namespace System.Windows
{
    public interface IApplicationService 
    {
        void StartService(ApplicationServiceContext context);
        void StopService();
    }
}
