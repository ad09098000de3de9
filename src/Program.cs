/*
 * Runs the tray note app as a single instance: a named mutex gates startup, then a NoteTrayForm
 * runs the message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

static class Program {
    /// <summary>
    /// Held in a static field so the mutex stays referenced, and its handle open, while the app
    /// runs.
    /// </summary>
    private static Mutex mutex;

    [STAThread]
    static void Main() {
        mutex = new Mutex(false, AppStrings.AppName);
        // A zero timeout returns at once; false means another process holds the mutex, so this one
        // exits without showing any UI.
        if (!mutex.WaitOne(0, false)) {
            return;
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new NoteTrayForm());
    }
}
