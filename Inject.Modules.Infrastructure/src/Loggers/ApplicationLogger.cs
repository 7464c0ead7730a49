/*
 * Prism logger facade that forwards messages to a log4net logger named ApplicationLogger. log4net
 * is configured from the application's XML configuration once, in the static constructor.
 */
using log4net;
using log4net.Config;
using Microsoft.Practices.Prism.Logging;

namespace Inject.Modules.Infrastructure.Loggers
{
    public class ApplicationLogger : ILoggerFacade
    {
        private static ILog Logger;

        static ApplicationLogger()
        {
            Logger = LogManager.GetLogger("ApplicationLogger");
            XmlConfigurator.Configure();
        }

        public void Log(string message, Category category, Priority priority)
        {
            // Exception maps to Error; Debug, Warn and Info map to the levels of the same name.
            // Any other category is logged as Info, and priority is ignored.
            switch (category)
            {
                case Category.Debug:
                    Logger.Debug(message);
                    break;
                case Category.Exception:
                    Logger.Error(message);
                    break;
                case Category.Warn:
                    Logger.Warn(message);
                    break;
                case Category.Info:
                    Logger.Info(message);
                    break;
                default:
                    Logger.Info(message);
                    break;
            }
        }
    }
}
