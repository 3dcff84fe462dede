/*
 * Sets up NLog, once an instance is built, to write messages of Trace level and above from every
 * logger to a size-capped file under the temp folder, keeping any configuration already loaded.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System.IO;

namespace taldario.PDFCreatorShell
{
    public class PDFCreatorShellFileLogger
    {
        public static string TraceLogLayout = "${shortdate} ${date:format=HH\\:mm\\:ss.ffff} [${level}] ${processid}-${threadid} (${threadname}) ${callsite}: ${message} ${exception:innerFormat=type,message:maxInnerExceptionLevel=1:format=tostring}";

        public PDFCreatorShellFileLogger()
        {
            var nlogConfig = LogManager.Configuration ?? new LoggingConfiguration();

            var fileTarget = new FileTarget
            {
                Layout = TraceLogLayout,
                ArchiveAboveSize = 10 * 1024 * 1024,
                MaxArchiveFiles = 2
            };

            var logDirPath = Path.Combine(Path.GetTempPath(), "PDFCreatorShellLog");

            if (!Directory.Exists(logDirPath))
                Directory.CreateDirectory(logDirPath);

            fileTarget.FileName = Path.Combine(logDirPath, "PDFCreatorShell.log");

            nlogConfig.AddTarget("file", fileTarget);
            var fileRule = new LoggingRule("*", LogLevel.Trace, fileTarget);
            nlogConfig.LoggingRules.Add(fileRule);
            // Assigning the configuration back makes NLog apply the added target and rule.
            LogManager.Configuration = nlogConfig;
        }
    }
}
