using System;
using System.Runtime.InteropServices;

namespace VELBELIO.Shared
{
    /// <summary>The Windows calls the controls make; elsewhere (Mono on Linux) they do nothing.</summary>
    public static class Win32API
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int NativeSendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? NativeSendMessage(hWnd, msg, wParam, lParam) : 0;
        }
    }
}
