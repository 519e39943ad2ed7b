using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;

namespace Tests
{
    /// Collects what the library logs through log4net, so a test can see that an error was logged.
    internal static class LogCapture
    {
        private static readonly MemoryAppender Appender = Configure();

        private static MemoryAppender Configure()
        {
            var appender = new MemoryAppender();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Logger.ExceptionLogger).Assembly), appender);
            return appender;
        }

        internal static bool Contains(string text)
        {
            lock (Appender)
                return Appender.GetEvents().Any(e => e.RenderedMessage.Contains(text));
        }

        internal static void Start()
        {
            lock (Appender)
                Appender.Clear();
        }
    }
}
