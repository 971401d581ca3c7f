/*
 * Wraps two user32 calls and a registered window message so one process can post a notification
 * that other windows can recognize.
 */
using System.Runtime.InteropServices;

namespace HomeTaxMaster
{
    class NativeMethods
    {
        /// <summary>
        /// Passing this as the window handle makes PostMessage deliver to all top-level windows.
        /// </summary>
        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// Registering the same string returns the same id in every process, so sender and receiver
        /// agree on the message.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

        // Dll import functions
        [DllImport("user32")]
        public static extern bool PostMessage(System.IntPtr hwnd, int msg, System.IntPtr wparam, System.IntPtr lparam);
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }
}
