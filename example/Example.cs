/*
 * Logs each argument and a nested exception through the shell file logger, then prints its file.
 */
#:project ../src
using NLog;
using taldario.PDFCreatorShell;

new PDFCreatorShellFileLogger();
var logger = LogManager.GetLogger("Example");
foreach (var arg in args)
    logger.Info(arg);
logger.Error(new Exception("outer", new ArgumentException("inner")), "failed");
// Flush before reading the file.
LogManager.Shutdown();
Console.WriteLine(File.ReadAllText(Path.GetTempPath() + "PDFCreatorShellLog/PDFCreatorShell.log"));
