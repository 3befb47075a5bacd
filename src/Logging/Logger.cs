using log4net;
using log4net.Config;
using System;
using System.Globalization;
using System.Security.Principal;

namespace TalnoLin.DB.Logging
{
    public class Logger : ILogger
    {
        /// <summary>
        /// Each instance keeps its own logger, named after the logClass it was made for.
        /// </summary>
        private readonly ILog log;
        

        /// <summary>
        /// Sets the "host" global property once, before any instance exists, so layouts can print
        /// the machine name.
        /// </summary>
        static Logger()
        {
            log4net.GlobalContext.Properties["host"] = Environment.MachineName;
        }


        /// <summary>
        /// Messages of this instance are reported under logClass.
        /// </summary>
        public Logger(Type logClass)
        {
            log = LogManager.GetLogger(logClass);
        }

        public void LogException(Exception exception)
        {
            // The level check skips formatting when error logging is off; exception must not be
            // null because Message is read.
            if (log.IsErrorEnabled)
                log.Error(string.Format(CultureInfo.InvariantCulture, "{0}", exception.Message), exception);
        }

        public void LogError(string message)
        {
            if (log.IsErrorEnabled)
                log.Error(string.Format(CultureInfo.InvariantCulture, "{0}", message));
        }

        public void LogWarningMessage(string message)
        {
            if (log.IsWarnEnabled)
                log.Warn(string.Format(CultureInfo.InvariantCulture, "{0}", message));
        }

        public void LogInfoMessage(string message)
        {
            if (log.IsInfoEnabled)
                log.Info(string.Format(CultureInfo.InvariantCulture, "{0}", message));
        }


    }
}
