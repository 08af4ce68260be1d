/*
 * Checks that a formatted warning from the Device logger becomes the last LastLogs line, and that
 * a Debug message is kept out once the level is Verbose, which ranks above Debug in SmartInspect.
 */
using System.Linq;
using LvLogger;
using Xunit;

namespace Robotics.Tests
{
    [Collection("Logger")]
    public class LoggerTests
    {
        [Fact]
        public void LoggedMessageReachesLastLogsAndLevelFilters()
        {
            Logger.LoggerInit(false);
            Logger.Enable(true);
            Logger.Si.Level = Gurock.SmartInspect.Level.Verbose;

            Logger.Device.LogWarning("charger {0} hot", 3);
            Logger.Device.LogDebug("below level");

            string line = Logger.LastLogs.Last();
            // The thread id is right-aligned to width 2 and the logger name left-aligned to width
            // 10; thread 7, for example, gives "[ 7, Device    ] charger 3 hot".
            Assert.EndsWith(string.Format("[{0, 2}, {1, -10}] charger 3 hot", System.Threading.Thread.CurrentThread.ManagedThreadId, "Device"), line);
            Assert.DoesNotContain(Logger.LastLogs, l => l.Contains("below level"));
        }
    }
}
