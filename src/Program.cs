/*
 * Runs the WinForms app as a single instance; a named mutex decides whether to open the main form
 * or broadcast the show message.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    static class Program
    {
        /// <summary>
        /// Static so the mutex stays referenced while the form runs.
        /// </summary>
        static Mutex m_Mutex;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //이미 실행될 경우 
            bool createdNew;
            // createdNew is false when another process already holds this name.
            m_Mutex = new Mutex(true, "{6BB289D8-6A02-430E-A374-FB785E46C01B}", out createdNew);
            if (createdNew)
            {
                Application.Run(new FormMain());
                m_Mutex.ReleaseMutex();
            }
            else
            {
                // Another instance runs: signal it, then exit without a form.
                NativeMethods.PostMessage((System.IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }
    }
}
