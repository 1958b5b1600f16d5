/*
 * Entry point that allows only one running instance through a named mutex. It stores the program
 * to launch afterwards from args[0] and passes the update-info address in args[1] to
 * UpdateManager.Initialize.
 */
using System;
using System.Windows.Forms;
using Updater;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Launcher
{
    internal static class Program
    {
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Main(string[] args)
        {
            bool createdNew;
            using (Mutex mutex = new Mutex(true, "UpdaterInstanceMutex", out createdNew))
            {
                if (!createdNew)
                {
                    return;
                }

                if (args == null || args.Length < 2)
                {
                    Application.Exit();
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                UpdateManager.StartupArgument = args[0];
                // Initialize runs the whole form loop, so the mutex stays held until the form
                // closes.
                UpdateManager.Initialize(args[1]);
            }
        }
    }
}
