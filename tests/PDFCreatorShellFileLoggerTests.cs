/*
 * Checks what constructing the shell file logger does. Every level must reach a temp log file in
 * the expected layout, with inner exceptions. Targets configured beforehand must keep receiving
 * entries.
 */
using NLog;
using NLog.Targets;
using System;
using System.IO;
using Xunit;

namespace taldario.PDFCreatorShell
{
    public class PDFCreatorShellFileLoggerTests
    {
        static readonly string LogDirPath = Path.GetTempPath() + "PDFCreatorShellLog";
        static readonly string LogFilePath = LogDirPath + "/PDFCreatorShell.log";

        [Fact]
        public void WritesEveryLevelInTheLayout()
        {
            // Clearing the configuration and deleting the directory let the test start without
            // earlier entries or targets.
            LogManager.Configuration = null;
            if (Directory.Exists(LogDirPath))
                Directory.Delete(LogDirPath, true);

            new PDFCreatorShellFileLogger();
            var logger = LogManager.GetLogger("Any");
            logger.Trace("traced");
            logger.Error(new Exception("outer", new ArgumentException("inner")), "failed");
            // Shutdown flushes the targets so the file is complete before it is read.
            LogManager.Shutdown();

            var text = File.ReadAllText(LogFilePath);
            // The layout must show the level in brackets and the calling class and method before
            // the message.
            Assert.Matches(@"\[Trace\] .*Tests\.WritesEveryLevelInTheLayout: traced", text);
            Assert.Matches(@"\[Error\] .*Tests\.WritesEveryLevelInTheLayout: failed System\.Exception: outer", text);
            Assert.Contains("System.ArgumentException inner", text);
        }

        [Fact]
        public void KeepsTheExistingTargets()
        {
            var memoryTarget = new MemoryTarget();
            LogManager.Setup().LoadConfiguration(builder => builder.ForLogger().WriteTo(memoryTarget));
            var message = Guid.NewGuid().ToString();

            new PDFCreatorShellFileLogger();
            LogManager.GetLogger("Any").Info(message);
            LogManager.Shutdown();

            // Both the prior memory target and the new file must receive the unique message.
            Assert.Contains(memoryTarget.Logs, log => log.Contains(message));
            Assert.Contains(message, File.ReadAllText(LogFilePath));
        }
    }
}
