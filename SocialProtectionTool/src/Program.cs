/*
 * Starts the Windows Forms application with MainForm and turns a script name error that escapes it
 * into a log file entry and a message box. Exceptions on the UI thread are rethrown so they leave
 * Application.Run; only PythonNameErrorException is handled, and any other escapes Main.
 */
using IronPython.Compiler;
using IronPython.Hosting;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;
using IronPython.Modules;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using BelvaRio.DataHandler;
using BelvaRio.Forms;

namespace SocialProtectionTool
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // An exception in an event handler is thrown on out of Application.Run, so that a
                // script name error reaches the catch below.
                Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) {
                    // Capture and Throw keep the original stack trace, which is what gets logged
                    // below.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.Exception).Throw();
                };
                Application.Run(new MainForm());
            }
            catch (PythonNameErrorException aEx) {
                // The path comes from the log_file app setting; this StreamWriter overwrites the
                // file, so it holds only the latest error.
                using (TextWriter writer = new StreamWriter(ConfigurationSettings.AppSettings["log_file"])){
                    writer.WriteLine(aEx.Message);
                    writer.WriteLine(aEx.StackTrace);
                }
                MessageBox.Show(aEx.Message + "\n\n" + aEx.StackTrace, "Es ist ein Fehler im Phython-Script aufgetreten...");
            }
        }
    }
}
