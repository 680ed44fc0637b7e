/*
 * Runs the converter's Windows Forms window only if no other process holds the same named system
 * mutex; otherwise it shows a message, and the mutex handle is always closed on exit.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace MiveDor.Converter.App
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex m = new Mutex(false, "SkylinePdfConverterSetup");
            try
            {
                // A zero timeout makes WaitOne return at once, so a second instance is told
                // immediately instead of waiting.
                if (m.WaitOne(0, false))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new FormConverter());
                }
                else
                {
                    MessageBox.Show("An instance of the Skyline PDF Converter Setup is already running.");
                }
            }
            finally
            {
                if (m != null)
                {
                    m.Close();
                    m = null;
                }
            }
        }
    }
}
