/*
 * Sets up NLog with a single file target. Every logger writes Debug level and above to it, using a
 * timestamp, upper-case level, message and full exception text. Calling it again replaces the
 * whole earlier configuration.
 */
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Share
{
    public static class LoggerHepler
    {
        public static void InitLogger(string path = "")
        {
            var config = new LoggingConfiguration();

            var logfile = new FileTarget();
            // A null or empty path selects one file per day, named after the date, in a Logs
            // folder under the application's base directory.
            if (string.IsNullOrEmpty(path))
            {
                logfile.FileName = @"${basedir}/Logs/${date:format=yyyy-MM-dd}.log";
            }
            else
            {
                logfile.FileName = path;
            }

            logfile.Layout = @"${longdate} ${level:uppercase=true} ${message} ${exception:format=ToString}";

            config.AddTarget("logfile", logfile);

            // "*" matches every logger name. Debug as the minimum level lets Debug, Info, Warn,
            // Error and Fatal through, but not Trace.
            var rule = new LoggingRule("*", LogLevel.Debug, logfile);
            config.LoggingRules.Add(rule);
            // Assigning the configuration makes NLog apply it to existing and new loggers.
            LogManager.Configuration = config;
        }
    }
}
