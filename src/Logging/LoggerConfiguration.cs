/*
 * Sets up NLog for the process. The static constructor registers the custom "sqlcommand" layout
 * renderer and hooks application exit so logging is flushed and shut down. Init builds the
 * configuration once. It creates two async-wrapped file targets under a "logs" folder of the given
 * directory. Loggers named ZenlavoB2BService.* and EC_DocProcess.* go to the first target through
 * final rules, and every other logger at Info or above goes to the second. Later calls to Init do
 * nothing.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using Zenlavo.Logging;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;

#endregion

namespace Zenlavo.Logging
{
  static class LoggerConfiguration
  {
    #region Class Variables

    static bool _initialized;
    #endregion

    static LoggerConfiguration()
    {
      // The renderer must be registered before any layout containing ${sqlcommand} is parsed; the
      // static constructor runs before Init's first use of the class, so the layout built in
      // BuildLogger can resolve it.
      ConfigurationItemFactory.Default.LayoutRenderers.RegisterDefinition("sqlcommand", typeof(SqlCommandLayoutRenderer));

      Application.ApplicationExit += OnApplicationExit;
    }

    internal static void Init(string zenlavoDirectory)
    {
      if (!_initialized)
      {
        try
        {
          LoggingConfiguration config = new LoggingConfiguration();
          var b2bLogger = BuildLogger(zenlavoDirectory, "B2BEventLog", "B2Blog");
          // The final flag (true) stops matching events from also reaching the "*" rule added
          // below, so B2B events land only in B2Blog files; rules are checked in the order they
          // are added.
          config.AddRule(LogLevel.Info, LogLevel.Fatal, b2bLogger, "ZenlavoB2BService.*", true);
          config.AddRule(LogLevel.Info, LogLevel.Fatal, b2bLogger, "EC_DocProcess.*", true);

          var defaultLogger = BuildLogger(zenlavoDirectory, "DefaultEventLog", "log");
          config.AddRule(LogLevel.Info, LogLevel.Fatal, defaultLogger, "*");
          LogManager.Configuration = config;
        }
        finally
        {
          // Set in finally so a failed configuration attempt is not retried on the next call; the
          // exception itself still propagates to the caller.
          _initialized = true;
        }
      }
    }

    private static void OnApplicationExit(object sender, EventArgs e)
    {
      try
      {
        // Flushes the async queues so buffered events reach disk; any failure is swallowed because
        // the process is already exiting.
        LogManager.Shutdown();
      }
      catch (Exception)
      {
      }
    }

    private static AsyncTargetWrapper BuildLogger(string zenlavoDirectory, string tagetName, string logFileBaseName)
    {
      var fileTarget = new FileTarget(tagetName);
      // Example: for directory C:\Z and base name "log", files are C:\Z\logs\log.<date>.txt, one
      // per day through ${shortdate}.
      fileTarget.FileName = Path.Combine(Path.Combine(zenlavoDirectory, "logs"), logFileBaseName + ".${shortdate}.txt");
      fileTarget.ArchiveDateFormat = "yyyyMMddHHmm";
      fileTarget.ArchiveNumbering = ArchiveNumberingMode.Rolling;
      fileTarget.MaxArchiveFiles = 20;
      // Above 5 MiB (5,242,880 bytes) the file is archived; rolling numbering with a cap of 20
      // keeps only the newest 20 archives.
      fileTarget.ArchiveAboveSize = (long)5 * 1024 * 1024; // 5 mb
      fileTarget.ConcurrentWrites = true;
      fileTarget.Layout = new SimpleLayout("${longdate}${newline}" +
                                        "${level:uppercase=true}${newline}" +
                                        "${logger}${newline}" +
                                        "${callsite}${newline}" +
                                        "${message}${newline}" +
                                        "${all-event-properties}${newline}" +
                                        "${sqlcommand}${newline}" +
                                        "${exception:format=ToString,StackTrace}");
      AsyncTargetWrapper fileAsyncTargetWrapper = new AsyncTargetWrapper();
      fileAsyncTargetWrapper.WrappedTarget = fileTarget;
      fileAsyncTargetWrapper.QueueLimit = 10000;
      // Grow lets the queue expand past 10000 entries instead of discarding or blocking, so events
      // are kept but memory can rise under bursts.
      fileAsyncTargetWrapper.OverflowAction = AsyncTargetWrapperOverflowAction.Grow;
      return fileAsyncTargetWrapper;
    }
  }
}
