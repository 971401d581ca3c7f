using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SALibrary
{
    /// <summary>
    /// Mouse and keyboard input and work on other programs' windows through user32: clicks at screen
    /// points, keys to the foreground window, the open windows, the browser's print dialog, the save-as
    /// dialog and the title of the Smart A main window.
    /// </summary>
    public class WindowHandleHelper
    {
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002, MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008, MOUSEEVENTF_RIGHTUP = 0x0010;
        private const int KEYEVENTF_KEYUP = 0x0002;
        private const byte VK_RETURN = 0x0D, VK_CONTROL = 0x11, VK_ESCAPE = 0x1B;
        private const int WM_SETTEXT = 0x000C, WM_CLOSE = 0x0010, WM_COMMAND = 0x0111, IDOK = 1;

        /// <summary>
        /// Title of the browser's print dialog on Korean Windows.
        /// </summary>
        private const string PrintDialogTitle = "인쇄";

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32")]
        private static extern bool SetCursorPos(int x, int y);
        [DllImport("user32")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, IntPtr dwExtraInfo);
        [DllImport("user32")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, IntPtr dwExtraInfo);
        [DllImport("user32")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32")]
        private static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);
        [DllImport("user32")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32")]
        private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        /// <summary>
        /// Left click at the screen point x, y.
        /// </summary>
        public static void ClickPosition(int x, int y)
        {
            Click(x, y, MOUSEEVENTF_LEFTDOWN, MOUSEEVENTF_LEFTUP);
        }

        /// <summary>
        /// Right click at the screen point x, y (opens the context menu there).
        /// </summary>
        public static void ClickRPosition(int x, int y)
        {
            Click(x, y, MOUSEEVENTF_RIGHTDOWN, MOUSEEVENTF_RIGHTUP);
        }

        private static void Click(int x, int y, int down, int up)
        {
            SetCursorPos(x, y);
            Thread.Sleep(100);
            mouse_event(down, 0, 0, 0, IntPtr.Zero);
            mouse_event(up, 0, 0, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Pastes the clipboard into the focused field and confirms with Enter: the callers paste a
        /// path into the file name box of a save or open dialog and wait for the file.
        /// </summary>
        public static void CtrlV()
        {
            PressKeys(VK_CONTROL, (byte)'V');
            Thread.Sleep(300);
            PressKeys(VK_RETURN);
        }

        public static void CtrlP()
        {
            PressKeys(VK_CONTROL, (byte)'P');
        }

        public static void SendESC()
        {
            PressKeys(VK_ESCAPE);
        }

        /// <summary>
        /// Presses the keys in order and lets them go in reverse order.
        /// </summary>
        private static void PressKeys(params byte[] keys)
        {
            foreach (byte key in keys)
                keybd_event(key, 0, 0, IntPtr.Zero);
            for (int i = keys.Length - 1; i >= 0; i--)
                keybd_event(keys[i], 0, KEYEVENTF_KEYUP, IntPtr.Zero);
        }

        /// <summary>
        /// The visible top-level windows that have a title: handle, title.
        /// </summary>
        public static Dictionary<IntPtr, string> GetOpenWindowHandleDictionary()
        {
            var windows = new Dictionary<IntPtr, string>();
            EnumWindows((hWnd, lParam) =>
            {
                StringBuilder title = new StringBuilder(512);
                GetWindowText(hWnd, title, title.Capacity);
                if (IsWindowVisible(hWnd) && title.Length > 0)
                    windows[hWnd] = title.ToString();
                return true;
            }, IntPtr.Zero);
            return windows;
        }

        /// <summary>
        /// Puts filePath into the file name box (the dialog's first Edit) of the save-as dialog hWnd and
        /// presses its Save button (IDOK).
        /// </summary>
        public static void SendMsgSaveAsDialog(IntPtr hWnd, string filePath)
        {
            IntPtr edit = IntPtr.Zero;
            EnumChildWindows(hWnd, (child, lParam) =>
            {
                StringBuilder className = new StringBuilder(64);
                GetClassName(child, className, className.Capacity);
                if (className.ToString() != "Edit")
                    return true;
                edit = child;
                return false;
            }, IntPtr.Zero);
            SetForegroundWindow(hWnd);
            SendMessage(edit, WM_SETTEXT, IntPtr.Zero, filePath);
            Thread.Sleep(300);
            PostMessage(hWnd, WM_COMMAND, (IntPtr)IDOK, GetDlgItem(hWnd, IDOK));
        }

        /// <summary>
        /// True when the browser's print dialog is open.
        /// </summary>
        public static bool isRunPrintDialog()
        {
            return FindWindow(null, PrintDialogTitle) != IntPtr.Zero;
        }

        public static void ClosePrintDialog()
        {
            IntPtr dialog = FindWindow(null, PrintDialogTitle);
            if (dialog != IntPtr.Zero)
                PostMessage(dialog, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Presses the print dialog's main button, Save when its destination is "PDF로 저장" (the browser
        /// keeps the destination last chosen). True when the dialog was open.
        /// </summary>
        public static bool PrintDialog_PdfClick()
        {
            return PressPrintDialogButton();
        }

        /// <summary>
        /// Presses the print dialog's main button, Print when its destination is a printer.
        /// </summary>
        public static bool PrintDialog_PrintClick()
        {
            return PressPrintDialogButton();
        }

        private static bool PressPrintDialogButton()
        {
            IntPtr dialog = FindWindow(null, PrintDialogTitle);
            if (dialog == IntPtr.Zero)
                return false;
            SetForegroundWindow(dialog);
            Thread.Sleep(300);
            PressKeys(VK_RETURN);
            return true;
        }

        /// <summary>
        /// The title of the Smart A main window split into company name, fiscal term ("12기 ...") and year
        /// ("(2023년도)"); three empty strings when no such window is open.
        /// </summary>
        public static string[] SmartAMainGisu()
        {
            foreach (string title in GetOpenWindowHandleDictionary().Values)
            {
                Match m = Regex.Match(title, @"^(.+?)\s+(\d+기.*?)\s*(\(\d{4}년도\))");
                if (m.Success)
                    return new[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value };
            }
            return new[] { "", "", "" };
        }
    }
}
