using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace NavisionIDE {
	/// <summary>
	/// Entry point and crash-report handling; the handlers below write a log to the desktop and
	/// then end the process.
	/// </summary>
	static class Program {
        [STAThread]
		static void Main() {
            startupTime = DateTime.Now;
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
		}

        #region UnhandledException
        private static bool enableCrashLog = true;
        private static DateTime startupTime;

        /// <summary>
        /// Appends to the crash log, so repeated crashes pile up in one file, each entry closed by
        /// a dashed rule.
        /// </summary>
        private static void UnhandledException(Exception ex) {
            if (!enableCrashLog) {
                return;
            }

            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            string crashLogFilename = Path.Combine(desktopPath, "nide_crash.log");
            // Opened in append mode; an IO failure here propagates out of the handler and the
            // message box below is never shown.
            using (StreamWriter writer = new StreamWriter(crashLogFilename, true)) {
                writer.AutoFlush = true;
                writer.WriteLine("This text file was created because Navision IDE crashed.");
                writer.WriteLine("Please e-mail this file to crashreports@ide-support.example so we can diagnose and fix the problem.");
                writer.WriteLine();

                string fullAppName;
                // Each value below is built in its own try block, so one failing lookup records
                // its own exception text instead of losing the rest of the report.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                try {
                    if (attributes.Length == 0)
                        fullAppName = "";
                    else
                        fullAppName = ((AssemblyProductAttribute)attributes[0]).Product;
                }
                catch (Exception ex2) {
                    fullAppName = Application.ProductVersion + ", " + "--- Exception while calling fullAppName: " + ex2 + Environment.NewLine;
                }
                
                writer.WriteLine("Application version: " + fullAppName);

                string timeOfCrash;
                try {
                    timeOfCrash = DateTime.Now.ToString();
                }
                catch (Exception ex2) {
                    timeOfCrash = "--- Exception while populating timeOfCrash: " + ex2 + Environment.NewLine;
                }
                writer.WriteLine("Time of crash: " + timeOfCrash);

                string appUptime;
                try {
                    appUptime = (DateTime.Now - startupTime).ToString();
                }
                catch (Exception ex2) {
                    appUptime = "--- Exception while populating appUptime: " + ex2 + Environment.NewLine;
                }
                writer.WriteLine("Application uptime: " + appUptime);

                string osVersion;
                try {
                    osVersion = System.Environment.OSVersion.Version.ToString();
                }
                catch (Exception ex2) {
                    osVersion = "--- Exception while populating osVersion: " + ex2 + Environment.NewLine;
                }
                writer.WriteLine("OS version: " + osVersion);
                writer.WriteLine("Exception details:");

                writer.WriteLine(ex.ToString());
                writer.WriteLine("------------------------------------------------------------------------------");
            }
            string crashMessage = "There was an unhandled error, and Navision IDE must be closed. Refer to the file '{0}', which has been placed on your desktop, for more information.";
            string messageBoxText = string.Format(crashMessage, "nide_crash.log");
            MessageBox.Show(messageBoxText, "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            UnhandledException((Exception)e.ExceptionObject);
            // When the runtime is already terminating it ends the process itself; otherwise the
            // process is killed so it does not keep running after the report.
            if (!e.IsTerminating) {
                Process.GetCurrentProcess().Kill();
            }
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            UnhandledException(e.Exception);
            // UI thread exceptions would otherwise let the message loop continue, so the process
            // is always killed after the report.
            Process.GetCurrentProcess().Kill();
        }
        #endregion

    }
}
