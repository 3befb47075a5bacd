/*
 * Routes log4net events for the Logger's assembly into an in-memory appender and checks what four
 * calls on two Logger instances produce. Each event is checked for its logger name, level,
 * message, attached exception and "host" property.
 */
using System;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using TalnoLin.DB.Logging;
using TalnoLin.DB.Storage;
using Xunit;

namespace TalnoLin.DB.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void EachLoggerReportsUnderItsOwnTypeAtTheLevelOfTheCall()
        {
            MemoryAppender appender = new MemoryAppender();
            // Configures the repository that Logger writes to, so the events land in the memory
            // appender.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Logger).Assembly), appender);

            ILogger managerLogger = new Logger(typeof(DataBaseManager));
            ILogger storeLogger = new Logger(typeof(PersistantManager));
            managerLogger.LogError("manager error");
            // An exception is logged at ERROR with its message as the text and the exception
            // attached, as the check on events[1] confirms.
            managerLogger.LogException(new InvalidOperationException("manager failure"));
            storeLogger.LogWarningMessage("store warning");
            storeLogger.LogInfoMessage("store info");

            log4net.Core.LoggingEvent[] events = appender.GetEvents();
            Assert.Equal(
                new[]
                {
                    typeof(DataBaseManager).FullName + " ERROR manager error",
                    typeof(DataBaseManager).FullName + " ERROR manager failure",
                    typeof(PersistantManager).FullName + " WARN store warning",
                    typeof(PersistantManager).FullName + " INFO store info",
                },
                events.Select(e => e.LoggerName + " " + e.Level + " " + e.RenderedMessage));
            Assert.IsType<InvalidOperationException>(events[1].ExceptionObject);
            // Every event carries a "host" property equal to the machine name.
            Assert.All(events, e => Assert.Equal(Environment.MachineName, e.LookupProperty("host")));
        }
    }
}
