/*
 * Starts the Windows text editor and writes a message into its editing area through Win32 calls.
 * It polls until the process has a main window, finds that window's child of class "Edit" and
 * sends it WM_SETTEXT.
 */
using System;
using System.Runtime.InteropServices;
namespace WELROFEN.Fun
{ 
    /// <summary>
    /// 报错类
    /// </summary>
    public class Notepad
    {
        const uint WM_SETTEXT = 0x000c;
        /// <summary>
        /// Only Instance() reads this field; Message is static and does not use it.
        /// </summary>
        static Notepad _class;

        [DllImport("User32.DLL")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, string lParam);

        [DllImport("User32.DLL")]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        public Notepad() { }
        public static Notepad Instance()
        {
            if (_class == null) _class = new Notepad();
            return _class;
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        public static void Message(string msg)
        {
            System.Diagnostics.Process p;
            try
            {
                p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "notepad.exe";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
            }
            catch
            {
                p = null;
            }
            // If the process failed to start, p is null and nothing is shown.
            if (p != null)
            {
                // Refresh is needed because Process caches MainWindowHandle; the loop spins until
                // the window exists.
                while (p.MainWindowHandle == IntPtr.Zero)
                {
                    p.Refresh();
                }
                IntPtr h1 = FindWindowEx(p.MainWindowHandle, IntPtr.Zero, "Edit", null);
                // WM_SETTEXT replaces the control's whole text with msg.
                SendMessage(h1, WM_SETTEXT, 0, msg);
                p.Dispose();
            }
        }
    }

}
