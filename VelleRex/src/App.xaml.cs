/*
 * Starts the WPF application, runs a command chosen from the command-line arguments on a
 * BackgroundWorker and shows its progress in the main window. OnStartup sets the UI culture,
 * builds the worker in Initialize, creates MainWindow, scales the color scheme and passes e.Args
 * to the worker. DoWork hands the arguments and the commands found in this assembly to
 * CommandDispatcher. Commands report through the static UpdateProgress, which the worker forwards
 * to MainWindow.UpdateProgress. On completion the outcome is shown as done, cancelled, a message
 * box for listed exception types or a crash dialog with log and dump files, and the application is
 * shut down.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZIVDriver.Commands;
using System.ComponentModel;
using log4net;
using ZIVDriverCommon.ExceptionDialog;
using System.IO;
using Obbera.Base;
using System.Resources;
using System.Windows;
using System.Reflection;
using Forms = System.Windows.Forms;
using UI = Obbera.UI;

namespace VelleRex
{
    public partial class App : Application
    {
        private static ResourceManager resourceManager;
        private static ILog logger;
        /// <summary>
        /// Static so the static UpdateProgress can reach it; Initialize sets it and Clean clears
        /// it, which is why UpdateProgress checks for null.
        /// </summary>
        private static BackgroundWorker backgroundWorker;
        /// <summary>
        /// Holds the window created at startup; the worker handlers read Current.MainWindow into a
        /// local of the same name instead.
        /// </summary>
        private static MainWindow mainWindow;
        /// <summary>
        /// Supplies the message box caption and the log file name in RunWorkerCompleted, so
        /// Initialize must have run before the worker completes.
        /// </summary>
        private LocalizeHelper localizeHelper;

        /// <summary>
        /// Static method returns ResourceManager instance.
        /// </summary>
        public static ResourceManager GetResourceManager()
        {
            if (resourceManager == null)
            {
                // Resources are looked up under the base name ZIVDriver.ZIVDriverResources in the
                // executing assembly; later calls reuse this instance.
                resourceManager = new ResourceManager("ZIVDriver.ZIVDriverResources", Assembly.GetExecutingAssembly());
                if (resourceManager == null)
                {
                    throw new Exception("ResourceManager is null");
                }
            }
            return resourceManager;
        }

        /// <summary>
        /// Static method returns Logger instance. Necessary for LogHelpers.
        /// </summary>
        internal static ILog Logger
        {
            get
            {
                if (logger == null)
                {
                    // Created once on first use and filed under the App type's logger name.
                    logger = LogManager.GetLogger(typeof(App));
                }
                return logger;
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Copies the formatting culture into the UI culture so localized text follows the
            // user's regional setting.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            // Must run before RunWorkerAsync below, because it creates the worker and wires its
            // handlers.
            Initialize();
            // WPF makes the first window created on the UI thread the application's MainWindow,
            // which the progress and completion handlers look up through Current.
            mainWindow = new MainWindow();
            mainWindow.Closing += new CancelEventHandler(MainWindow_Closing);
            SetScaleFactor();
            // The arguments reach DoWork as e.Argument; because the worker is started on the UI
            // thread, ProgressChanged and RunWorkerCompleted run back on that thread.
            backgroundWorker.RunWorkerAsync(e.Args);
        }

        private static void SetScaleFactor()
        {
            UI.ColorScheme colorScheme = UI.ColorScheme.Instance;
            // Width of "MJX" in the system menu font divided by 23.5; a measured width of 47
            // pixels gives a factor of 2.0.
            colorScheme.ScaleFactor = Forms.TextRenderer.MeasureText("MJX", Forms.SystemInformation.MenuFont).Width / 23.5f;
        }

        protected void Initialize()
        {
            localizeHelper = new LocalizeHelper();
            // Progress reporting must be enabled or ReportProgress throws; cancellation support is
            // what MainWindow_Closing checks before calling CancelAsync.
            backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
        }

        protected void Clean()
        {
            localizeHelper = null;
            backgroundWorker = null;

        }


        /// <summary>
        /// Locates and executes a command based on the provided command name.
        /// </summary>
        protected static void LocateAndExecuteCommand(string[] args)
        {
            IEnumerable<Command> commands = GetCommands();
            CommandDispatcher.DispatchCommand(commands, args);
        }

        /// <summary>
        /// Finds all commands in the assembly in which our App class is declared inside.
        /// </summary>
        private static IEnumerable<Command> GetCommands()
        {
            return CommandDispatcher.FindCommandsInSameAssemblyAs(typeof (App));
        }

        /// <summary>
        /// This static method is used by the Commands for reporting their execution.
        /// </summary>
        public static void UpdateProgress(int percent, string message)
        {
            // Reports nothing once Clean has cleared the worker. Percent must not fall below an
            // earlier value, since MainWindow.UpdateProgress throws on a smaller one.
            if (backgroundWorker != null)
                backgroundWorker.ReportProgress(percent, message);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker runs on another thread, so the culture copy from OnStartup is repeated
            // here for commands that localize text.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            LocateAndExecuteCommand((string[])e.Argument);
        }

        //Thread is intended to be cancellable at any point during execution by the user, 
        //and therefore is run in a background thread.
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Updates only when the application's main window is this MainWindow type; a null
            // UserState is shown as empty text.
            if (Current.MainWindow is MainWindow)
            {
                MainWindow mainWindow = Current.MainWindow as MainWindow;
                mainWindow.UpdateProgress(e.ProgressPercentage, e.UserState != null ? e.UserState.ToString() : "");
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MainWindow mainWindow = Current.MainWindow as MainWindow;

            if (e.Cancelled)
            {
                mainWindow.UpdateProgress(100d, Localize.GetText(GetResourceManager(), "Progress.Cancelled"));
            }
            else if (e.Error != null)
            {
                // Every error is logged before either dialog is shown.
                Logger.Error(e.Error);

                // Compares exact types, so an exception derived from a listed one but not itself
                // listed, such as EndOfStreamException, takes the crash-dialog branch.
                Type errorType = e.Error.GetType();
                
                //Show a simple message box for expected exceptions
                if (errorType == typeof(CommandException)        || errorType == typeof(InvalidOperationException) || errorType == typeof(System.Xml.XmlException) || 
                    errorType == typeof(System.Xml.Schema.XmlSchemaException) || errorType == typeof(System.Xml.Schema.XmlSchemaValidationException) || 
                    errorType == typeof(FileNotFoundException) || errorType == typeof(DirectoryNotFoundException) || errorType == typeof(UriFormatException) ||
                    errorType == typeof(UnauthorizedAccessException) || errorType == typeof(IOException) || errorType == typeof(PathTooLongException) || 
                    errorType == typeof(System.Security.SecurityException))
                {
                    MessageBox.Show(e.Error.Message, localizeHelper.localize["Header.Exception.Text"], MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    string tempPath = Path.GetTempPath() ?? AppDomain.CurrentDomain.BaseDirectory;
                    // Writes a crash dump; its file name is handed to the dialog below.
                    string dumpFilename = CrashDump.DumpToFile();

                    // The combined log is built under a fixed name and then copied to a
                    // time-stamped one, so each crash keeps its own copy while the fixed file is
                    // deleted afterwards.
                    string szExtendedLogFile = Path.Combine(tempPath, "_extendedLog_");
                    CreateExtendedLog(szExtendedLogFile);

                    // Joins the localized display name with the current time to the second and a
                    // .txt extension; an existing file of that name is overwritten by the copy.
                    string szLogFile = Path.Combine(tempPath, localizeHelper.localize["Logger.DisplayFileName"] + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt");
                    File.Copy(szExtendedLogFile, szLogFile, true);

                    GlobalExceptionDialog exceptionDialog = new GlobalExceptionDialog();
                    exceptionDialog.LogFile = szLogFile;
                    exceptionDialog.DumpFile = dumpFilename;
                    // ShowDialog blocks until the user closes the dialog, so the extended log is
                    // deleted only after that.
                    exceptionDialog.ShowDialog();

                    File.Delete(szExtendedLogFile);
                }
            }
            else
            {
                if (mainWindow != null)
                    mainWindow.UpdateProgress(100d, Localize.GetText(GetResourceManager(), "Progress.Done"));

                var sw = new StringWriter();
                sw.WriteLine(Localize.GetText(GetResourceManager(), "Progress.Done"));
                // The StringWriter is logged as a message object, so its text, with a trailing
                // line break, is what appears in the log.
                Logger.Info(sw);
            }

            // All three outcomes end the application here; Current is checked because
            // Application.Current can be null.
            if (Current != null)
                Current.Shutdown();
        }

        internal void CreateExtendedLog(string szExtendedLogFile)
        {
            // Requires the root logger's first appender to be a RollingFileAppender; any other
            // appender type makes this cast throw.
            var appender = (log4net.Appender.RollingFileAppender)((log4net.Repository.Hierarchy.Hierarchy)Logger.Logger.Repository).Root.Appenders[0];

            // Chooses which backup to include: MaxSizeRollBackups when CountDirection is positive,
            // otherwise 1; for example 5 backups with CountDirection 1 give the suffix .5.
            int backupNumber = (appender.CountDirection > 0) ? appender.MaxSizeRollBackups : 1;

            //determine log directory from logfilename
            string szPath = Path.GetTempPath() ?? AppDomain.CurrentDomain.BaseDirectory;
            string logFilename = Path.Combine(szPath, appender.File);
            // logFilename is already rooted, so Path.Combine returns its second part unchanged and
            // the backup name is the log name plus the number.
            string backupLogFilename = Path.Combine(szPath, logFilename + "." + backupNumber);

            // Extended LogFile
            using (var dest = File.Create(szExtendedLogFile))
            {
                // Appends the backup first and then the current log into one file; a missing file
                // is skipped, so the result can be empty.
                foreach (string filename in new[] { backupLogFilename, logFilename })
                {
                    if (!File.Exists(filename)) continue;

                    using (var src = File.OpenRead(filename))
                        src.CopyTo(dest);
                }
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // CancelAsync only sets CancellationPending; closing the window does not stop the
            // worker by itself.
            if (backgroundWorker.WorkerSupportsCancellation)
            {
                // Cancel the asynchronous operation.
                backgroundWorker.CancelAsync();
            }
        }
    }
}
