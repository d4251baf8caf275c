/*
 * Allows only one copy of the program to run by holding a named system-wide mutex, then starts the
 * Main form.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace dortavio
{
    static class Program
    {
        private static Mutex mutex = null;
        private static string appMutexName = "Talviria_Config";

        [STAThread]
        static void  Main()
        {
            bool mutexIsNew;

            // A second launch finds the mutex already present, gets mutexIsNew false and exits
            // with code 0; the first launch releases ownership at once but keeps the handle in the
            // static field.
            mutex = new Mutex(true, "Global\\" + appMutexName, out mutexIsNew);

            if (mutexIsNew)
                mutex.ReleaseMutex();

            if (!mutexIsNew)
                Environment.Exit(0);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
